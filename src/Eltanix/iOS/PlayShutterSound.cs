/*
 * Empty component; adding it makes Unity add a Button too.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Eltanix.iOS
{
    [RequireComponent(typeof(Button))]
    public class PlayShutterSound : MonoBehaviour
    {
    }
}
