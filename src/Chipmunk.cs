/*
 * Declares the native physics entry points the game calls through P/Invoke, all bound to one
 * library name. Bodies are addressed by integer id. Each joint, motor or spring add call returns a
 * native pointer. The caller has to keep that pointer to adjust the constraint later with the
 * property setters or to remove it with ucpRemoveConstraint.
 */
using System.Runtime.InteropServices;

class chipmunk {

	/// <summary>
	/// Layer patterns are stored as five-character strings of 0 and 1 rather than as the uint mask
	/// that ucpSetBodyLayers accepts.
	/// </summary>
	public const string cpLayerBasic = "10010";
	public const string cpLayerStructure = "00000";
	public const string cpLayerStatic = "10100";
	public const string cpLayerProp = "00010";
	/// <summary>
	/// Every DllImport below uses this one library name, so changing it retargets all bindings at
	/// once; it must stay a compile-time constant to be used in the attribute.
	/// </summary>
	private const string lookFrom = "none";

	[DllImport(lookFrom)]
	public static extern void ucpResizeHashes(float dim, int count);

	[DllImport(lookFrom)]
	public static extern void ucpDestroyWorld();

	[DllImport(lookFrom)]
	public static extern void ucpUpdateWorld(float step);

	[DllImport(lookFrom)]
	public static extern void ucpRemoveBody(int bodyId);

	[DllImport(lookFrom)]
	public static extern void ucpActivateBody(int bodyId);

	[DllImport(lookFrom)]
	public static extern void ucpSetBodyAngle(int bodyId, float angle);
	
	[DllImport(lookFrom)]
	public static extern void ucpSetBodyLimits(int bodyId, float maxSpeed, float maxRotSpeed);

	[DllImport(lookFrom)]
	public static extern void ucpSetBodyAngularVelocity(int bodyId, float aVel);
	
	[DllImport(lookFrom)]
	public static extern void ucpSetBodyFriction(int bodyId, float friction);

	[DllImport(lookFrom)]
	public static extern void ucpBodyResetForces(int bodyId);

	[DllImport(lookFrom)]
	public static extern void ucpSetBodyGroup(int bodyId, int group);

	[DllImport(lookFrom)]
	public static extern void ucpSetBodyLayers(int bodyId, uint layers);

	[DllImport(lookFrom)]
	public static extern System.IntPtr ucpAddRotaryLimitJoint(int bodyId1, int bodyId2, float angleMin, float angleMax);

	[DllImport(lookFrom)]
	public static extern System.IntPtr ucpAddGearJoint(int bodyId1, int bodyId2, float phase, float ratio);

	[DllImport(lookFrom)]
	public static extern System.IntPtr ucpAddSimpleMotor(int bodyId1, int bodyId2, float rate);

	[DllImport(lookFrom)]
	public static extern System.IntPtr ucpAddDampedRotarySpring(int bodyId1, int bodyId2, float restAngle, float stiffness, float damping);

	[DllImport(lookFrom)]
	public static extern void ucpSetMotorProperties(System.IntPtr constraintPtr, float rate, float maxForce);

	[DllImport(lookFrom)]
	public static extern void ucpSetSlideJointProperties(System.IntPtr constraintPtr, float minLength, float maxLength);

	[DllImport(lookFrom)]
	public static extern void ucpRemoveConstraint(System.IntPtr constraintPtr);
	
	/// <summary>
	/// Takes a body id instead of a constraint handle, unlike ucpRemoveConstraint.
	/// </summary>
	[DllImport(lookFrom)]
	public static extern void ucpRemoveConstraints(int bodyId);
	
	[DllImport(lookFrom)]
	public static extern int ucpGetStaticShapeAmount();

	[DllImport(lookFrom)]
	public static extern int ucpGetConstraintCount();

	[DllImport(lookFrom)]
	public static extern int ucpDidCollide(int bodyId, ucpColList colList, int startId);
}
