/*
 * Empty class with sequential layout; it declares no fields.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential)]
class ucpColList {
}
