/*
 * Exposes an Inspector-set EntityType as a read-only property for other components to query.
 */
using UnityEngine;

namespace Eltanix.Gameplay
{
    public class EntityInfo : MonoBehaviour
    {
        [SerializeField]
        private EntityType m_type;

        public EntityType Type
        {
            get { return m_type; }
        }
    }
}
