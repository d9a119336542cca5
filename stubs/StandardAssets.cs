// Stand-ins for the engine's standard camera scripts. The game only turns them on and off;
// moving the camera is the engine's and is left out.
using UnityEngine;

public class SmoothFollow : MonoBehaviour { }

public class SmoothLookAt : MonoBehaviour { }
