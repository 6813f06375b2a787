// Stand-ins for the scene's first-person controller scripts, which are not in src/: the pause menus
// and StereoMenu look them up by name and only switch them on and off.
public class MouseLook : UnityEngine.MonoBehaviour
{
}

public class FPSWalker : UnityEngine.MonoBehaviour
{
}

public class FPSWalkerEnhanced : UnityEngine.MonoBehaviour
{
}

public class FPSWalkerEnhancedPlayer : UnityEngine.MonoBehaviour
{
}

public class FPSWalkerEnhancedPlayerS3 : UnityEngine.MonoBehaviour
{
}
