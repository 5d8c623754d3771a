// Stand-ins for the car-controller package's two classes that the scripts call; not the package.
using UnityEngine;

public class RCC_UIController : MonoBehaviour
{
    // Whether this pedal button is held.
    public bool pressing;
}

public class RCC_Camera : Behaviour
{
}
