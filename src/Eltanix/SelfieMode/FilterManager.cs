/*
 * Keeps a set of cameras keyed by Unity instance ID and switches post filters on all of them at
 * once through FilterFactory. AddCamera attaches every filter to a camera's GameObject, turns them
 * all off and then registers the camera; RemoveCamera strips the filters and unregisters it. Each
 * EnableFilter method first calls DisableAllFilters over the registered cameras and then enables
 * one filter type on each, so the previous choice is switched off before the new one is switched
 * on. The map is created in Awake, so no public method may run before Awake has.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Eltanix.SelfieMode
{
    public class FilterManager : MonoBehaviour
    {
        /// <summary>
        /// Keyed by GetInstanceID so one Camera is registered at most once; every camera in here
        /// has had FilterFactory.AddAllFilters run on its GameObject.
        /// </summary>
        Dictionary<int, Camera> m_instanceIdToCamera;

        void Awake()
        {
            // Starts empty; until this runs the field is null and every public method would throw
            // on it.
            m_instanceIdToCamera = new Dictionary<int, Camera>();
        }

        /// <summary>
        /// Turns off every filter on every registered camera; with no cameras registered it does
        /// nothing. Each EnableFilter method relies on this to clear the earlier selection.
        /// </summary>
        public void DisableAllFilters()
        {
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.DisableAllFilters(camera.gameObject);
            }
        }

        /// <summary>
        /// Disable-then-enable sequence shared by every EnableFilter method: e.g. after
        /// EnableFilterThree, calling this turns FILTER_THREE off and FILTER_ONE on for each
        /// registered camera.
        /// </summary>
        public void EnableFilterOne()
        {
            // Must come before the enable loop; swapping the order would switch the new filter off
            // again.
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_ONE);
            }
        }
        /// <summary>
        /// Same sequence as EnableFilterOne, selecting FILTER_TWO.
        /// </summary>
        public void EnableFilterTwo()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TWO);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_THREE on each registered camera.
        /// </summary>
        public void EnableFilterThree()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_THREE);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_FOUR on each registered camera.
        /// </summary>
        public void EnableFilterFour()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_FOUR);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_FIVE on each registered camera.
        /// </summary>
        public void EnableFilterFive()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_FIVE);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_SIX on each registered camera.
        /// </summary>
        public void EnableFilterSix()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_SIX);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_SEVEN on each registered camera.
        /// </summary>
        public void EnableFilterSeven()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_SEVEN);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_EIGHT on each registered camera.
        /// </summary>
        public void EnableFilterEight()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_EIGHT);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_NINE on each registered camera.
        /// </summary>
        public void EnableFilterNine()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_NINE);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_TEN on each registered camera.
        /// </summary>
        public void EnableFilterTen()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TEN);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_ELEVEN on each registered camera.
        /// </summary>
        public void EnableFilterEleven()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_ELEVEN);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_TWELVE on each registered camera.
        /// </summary>
        public void EnableFilterTwelve()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TWELVE);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_THIRTEEN on each registered camera.
        /// </summary>
        public void EnableFilterThirteen()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_THIRTEEN);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_FOURTEEN on each registered camera.
        /// </summary>
        public void EnableFilterFourteen()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_FOURTEEN);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_FIFTEEN on each registered camera.
        /// </summary>
        public void EnableFilterFifteen()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_FIFTEEN);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_SIXTEEN on each registered camera.
        /// </summary>
        public void EnableFilterSixteen()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_SIXTEEN);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_SEVENTEEN on each registered camera.
        /// </summary>
        public void EnableFilterSeventeen()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_SEVENTEEN);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_EIGHTEEN on each registered camera.
        /// </summary>
        public void EnableFilterEighteen()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_EIGHTEEN);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_NINETEEN on each registered camera.
        /// </summary>
        public void EnableFilterNineteen()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_NINETEEN);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_TWENTY on each registered camera.
        /// </summary>
        public void EnableFilterTwenty()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TWENTY);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_TWENTY_ONE on each registered camera.
        /// </summary>
        public void EnableFilterTwentyOne()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TWENTY_ONE);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_TWENTY_TWO on each registered camera.
        /// </summary>
        public void EnableFilterTwentyTwo()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TWENTY_TWO);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_TWENTY_THREE on each registered camera.
        /// </summary>
        public void EnableFilterTwentyThree()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TWENTY_THREE);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_TWENTY_FOUR on each registered camera.
        /// </summary>
        public void EnableFilterTwentyFour()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TWENTY_FOUR);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_TWENTY_FIVE on each registered camera.
        /// </summary>
        public void EnableFilterTwentyFive()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TWENTY_FIVE);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_TWENTY_SIX on each registered camera.
        /// </summary>
        public void EnableFilterTwentySix()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TWENTY_SIX);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_TWENTY_SEVEN on each registered camera.
        /// </summary>
        public void EnableFilterTwentySeven()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TWENTY_SEVEN);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_TWENTY_EIGHT on each registered camera.
        /// </summary>
        public void EnableFilterTwentyEight()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TWENTY_EIGHT);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_TWENTY_NINE on each registered camera.
        /// </summary>
        public void EnableFilterTwentyNine()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_TWENTY_NINE);
            }
        }
        /// <summary>
        /// Clears all filters, then enables FILTER_THIRTY on each registered camera.
        /// </summary>
        public void EnableFilterThirty()
        {
            DisableAllFilters();
            foreach (KeyValuePair<int, Camera> keyValuePair in m_instanceIdToCamera)
            {
                Camera camera = keyValuePair.Value;
                FilterFactory.EnableFilterOfType(camera.gameObject, SelfieModeFilters.FILTER_THIRTY);
            }
        }

        /// <summary>
        /// Adding the same camera twice is ignored, so its filters are not attached a second time.
        /// A newly added camera starts with every filter off, even if other cameras currently show
        /// one, until the next EnableFilter call.
        /// </summary>
        public void AddCamera(Camera camera)
        {
            int instanceId = camera.GetInstanceID();
            if (!m_instanceIdToCamera.ContainsKey(instanceId))
            {
                FilterFactory.AddAllFilters(camera.gameObject);
                FilterFactory.DisableAllFilters(camera.gameObject);
                // Registered only after its filters exist and are off, so the loops above never
                // reach a camera without filter components.
                m_instanceIdToCamera.Add(instanceId, camera);
            }
        }
        /// <summary>
        /// A camera that was never added is ignored; for a known one the filters are removed from
        /// its GameObject before the entry is dropped.
        /// </summary>
        public void RemoveCamera(Camera camera)
        {
            int instanceId = camera.GetInstanceID();
            if (m_instanceIdToCamera.ContainsKey(instanceId))
            {
                FilterFactory.RemoveAllFilters(camera.gameObject);
                m_instanceIdToCamera.Remove(instanceId);
            }
        }
    }
}
