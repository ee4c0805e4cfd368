// Stand-in for MegaFiers, the mesh modifier kit: the modifiers hold their values (deforming the mesh
// is drawing and is not rebuilt); MegaModifiers and MegaBox3 exist as the types src/ names.
using UnityEngine;

public class MegaModifiers : MonoBehaviour {}
public class MegaBox3 {}
public class MegaBend : MonoBehaviour { public float angle; }
public class MegaRipple : MonoBehaviour { public bool ModEnabled = true; }
