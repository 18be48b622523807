/*
 * On each pool spawn, adds a random turn of 0 to 360 degrees about the local Z axis.
 */
using System;
using UnityEngine;

namespace Eltanix.Utils
{
    public class SpawnAtRandomZAngle : MonoBehaviour
    {
        #region Poolboss Event Methods
        private void OnSpawned()
        {
            gameObject.transform.Rotate(0f, 0f, UnityEngine.Random.Range(0f, 360f));
        }
        #endregion
    }
}
