// Stand-in for the HUDFPS frame rate display script: an empty component.
using UnityEngine;

public class HUDFPS : MonoBehaviour {}
