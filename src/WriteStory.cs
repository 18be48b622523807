/*
 * Builds a text log line by line and posts it once as the JSON object {"story": text} to the cloud
 * store's Story table. Start empties the log, AddLine prefixes each line with a newline, and
 * Finish sends the text and then sets it to null.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

public class WriteStory
{
    private string story;

    public WriteStory()
    {

    }

    public void Start()
    {
        story = string.Empty;
    }

    public void AddLine(string line)
    {
        story += string.Format("\n{0}", line);
    }

    public void Finish()
    {
        CloudConnectorCore.CreateObject(GetJsonStringForStory(), "Story", true); ;
        story = null;
    }

    private string GetJsonStringForStory()
    {
        Dictionary<string, string> storyDict = new Dictionary<string, string>();
        storyDict.Add("story", story);
        
        return JsonConvert.SerializeObject(storyDict);
    }

    private void Abort()
    {
        story = null;
    }
}
