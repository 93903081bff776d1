// Stand-in for the car controller package that drives the bus. There is no physics here: speed is
// a plain field that the start sets, and CamSprt is the mobile buttons' camera-sprite flag.
public class RCC_CarControllerV3 : UnityEngine.MonoBehaviour
{
    public float speed;
}

public class RCC_MobileButtons : UnityEngine.MonoBehaviour
{
    public static bool CamSprt;
}
