using System.Runtime.InteropServices;

/// <summary>
/// What chipmunk.ucpDidCollide fills.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
class ucpColList {
}
