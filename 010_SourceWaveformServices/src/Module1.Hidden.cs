/*
 * The members of the obfuscated Module1 that its other part names, declared as that part uses them and nothing
 * more. They belong to the native (C++/CLI) start-up and container support; nothing managed calls Module1, and
 * they hold no logic.
 */
#pragma warning disable CS0649, CS8981

internal unsafe partial class Module1
{
    internal static sbyte g0;
    internal static uint im;
    internal static uint ig;
    internal static bool hs;
    internal static bool hu;
    internal static bool hy;
    internal static d4 ij;
    internal static int hv;
    internal static delegate*<void>* h8;
    internal static delegate*<void>* h9;
    internal static uint h6;

    internal static void al() { }
    internal static ad* a(ca* allocator, uint count) { return null; }
    internal static void a(object value) { }
    internal static void b(cm.a* iterator) { }
    internal static void b(dq.a* iterator) { }
    internal static void le(cm.a* iterator) { }
    internal static void lj(dq.a* iterator) { }
    internal static void lg(cu.a* node) { }
    internal static void ae() { }
    internal static void k() { }
    internal static void n() { }
    internal static void v() { }
    internal static void s() { }
    internal static void d(dy* support) { }
    internal static object t() { return null; }
    internal static bool ah() { return false; }
    internal static bool ag() { return false; }
}
