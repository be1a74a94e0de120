/*
 * The types that Module1 names by their obfuscated short names, declared as the file uses them and nothing more:
 * pointer targets are empty structs; the few read as numbers are enums. They carry no logic.
 */
#pragma warning disable CS8981

internal struct ad { }
internal struct ac { }
internal struct ak { }
internal struct ao { }
internal struct b5 { }
internal struct b6 { }
internal struct b7 { }
internal struct b9 { }
internal struct bk { }
internal struct bo { }
internal struct bu { }
internal struct bv { }
internal struct ca { }
internal struct cb { }
internal struct cc { }
internal struct cd { }
internal struct cp { }
internal struct cr { }
internal struct cs { }
internal struct ct { }
internal struct cw { }
internal struct c6 { }
internal struct c7 { }
internal struct c8 { }
internal struct dh { }
internal struct dr { }
internal struct ds { }
internal struct dt { }
internal struct dw { }
internal struct dy { }
internal struct dz { }
internal struct d6 { }
internal class d8 { }
internal enum c5 { }
internal enum d4 { }
internal struct cm { internal struct a { } internal struct b { } }
internal struct cu { internal struct a { } }
internal struct dq { internal struct a { } internal struct b { } }
internal struct du { internal struct a { } }
internal struct d1 { internal enum a { } }
