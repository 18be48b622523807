/*
 * An empty MonoBehaviour; attaching it adds no fields, callbacks or behaviour.
 */
using UnityEngine;

namespace Eltanix.iOS
{
    public class NativePermissions : MonoBehaviour
    {
    }
}
