/*
 * Collects a one-off snapshot of the frame rate and device details and sends it as a JSON row to a
 * spreadsheet table. Setting trigger starts a measurement on the GetFPS sampler. When the sampler
 * reports, the handler unsubscribes and builds a flat dictionary from the debugger's system
 * report, skipping the Unity category. It then posts the dictionary through CloudConnectorCore.
 */
using System;
using System.Collections.Generic;
using Renneren.DeviceInfo;
using SRDebugger.Services;
using SRF;
using SRF.Service;
using UnityEngine;

namespace Renneren.DeviceInfo
{
    [RequireComponent(typeof (GetFPS))]
    public class GatherDeviceInfo : MonoBehaviour
    {
        public bool enabled = true;
        public bool trigger;
        public string tableName = "Sheet1";

        private GetFPS fpsSampler;

        private void Start()
        {
            fpsSampler = GetComponent<GetFPS>();
        }

        private void Update()
        {
            if (enabled && trigger)
            {
                // The trigger is cleared straight away so that one trigger starts only one
                // measurement.
                trigger = false;
                fpsSampler.OnFpsReady += OnFpsReady;
                fpsSampler.Trigger();
            }
        }

        private void OnFpsReady(float fps)
        {
            // The handler unsubscribes first so that a later trigger does not send the report
            // twice.
            fpsSampler.OnFpsReady -= OnFpsReady;
            GatherAndSend(fps);
        }

        private void GatherAndSend(float fps = 0)
        {
            var data = new Dictionary<string, string>();

            data.Add("Time_Stamp",System.DateTime.UtcNow.ToString());
            data.Add("FPS",fps.ToString());

            Dictionary<string, Dictionary<string, object>> createReport =
                SRServiceManager.GetService<ISystemInformationService>().CreateReport(true);

            foreach (var category in createReport)
            {
                var categoryName = category.Key;
                if (categoryName == "Unity")
                    continue;

                foreach (var item in category.Value)
                {
                    // Each key joins the category and item names, with spaces turned into
                    // underscores. For example, category "Device" and item "Model Name" give
                    // "Device_Model_Name". Add throws if two items end up with the same key.
                    var key = (string.Format("{0}_{1}", categoryName, item.Key.ToString()));
                    key = key.Replace(" ", "_");
                    data.Add(key, item.Value.ToString());
                }
            }

            var json = Newtonsoft.Json.JsonConvert.SerializeObject(data);
            CloudConnectorCore.CreateObject(json,tableName,true);

        }
    }
}
