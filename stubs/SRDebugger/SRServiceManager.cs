// Stand-in for SRF's service locator and SRDebugger's system information service (values from the stand-in engine).
using System;
using System.Collections.Generic;
using System.Linq;
using SRDebugger.Services;
using UnityEngine;

namespace SRF.Service
{
    public static class SRServiceManager
    {
        private static ISystemInformationService systemInformation;

        public static T GetService<T>() where T : class
        {
            if (typeof(T) == typeof(ISystemInformationService))
                return (T)(systemInformation ?? (systemInformation = new StandInSystemInformationService()));
            // Every service type other than system information gives null in this stub, whereas
            // SRF finds or creates a registered service.
            return null;
        }
    }
}

namespace SRDebugger.Services
{
    public class StandInSystemInformationService : ISystemInformationService
    {
        private readonly Dictionary<string, IList<InfoEntry>> info = new Dictionary<string, IList<InfoEntry>>();

        /// <summary>
        /// In this stub, seven fixed entries in two categories replace the much larger set of
        /// application, engine and graphics details that SRDebugger gathers.
        /// </summary>
        public StandInSystemInformationService()
        {
            Add(InfoEntry.Create("Operating System", Environment.OSVersion.ToString()), "System");
            Add(InfoEntry.Create("Device Name", SystemInfo.deviceName, true), "System");
            Add(InfoEntry.Create("Device Type", SystemInfo.deviceType), "System");
            Add(InfoEntry.Create("Device Model", SystemInfo.deviceModel), "System");
            Add(InfoEntry.Create("Processor Count", Environment.ProcessorCount), "System");
            Add(InfoEntry.Create("System Memory", SystemInfo.systemMemorySize), "System");
            Add(InfoEntry.Create("Resolution", Screen.width + "x" + Screen.height), "Display");
        }

        public IEnumerable<string> GetCategories() { return info.Keys; }

        public IList<InfoEntry> GetInfo(string category)
        {
            return info.TryGetValue(category, out var list) ? list : new List<InfoEntry>();
        }

        public void Add(InfoEntry entry, string category = "Default")
        {
            if (!info.TryGetValue(category, out var list)) info[category] = list = new List<InfoEntry>();
            list.Add(entry);
        }

        public Dictionary<string, Dictionary<string, object>> CreateReport(bool includePrivate = false)
        {
            return info.ToDictionary(c => c.Key,
                c => c.Value.Where(e => includePrivate || !e.IsPrivate).ToDictionary(e => e.Title, e => e.Value));
        }
    }
}
