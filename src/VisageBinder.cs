/*
 * Loads per-character blend-shape bindings from a JSON file in StreamingAssets. Each valid entry
 * becomes an ActionUnitBinding component on the tracker's GameObject. SetupBinding builds the path
 * from the current character's name, fetches it with WWW in a coroutine, and hands the text to
 * ParseBinding. Each entry is checked against range rules and skipped with a log message if any
 * rule fails. The jaw-drop unit is handled specially so that it follows the lower-lip-drop tracker
 * value. Start must run before SetupBinding so that tracker is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Gamelogic.Extensions;
using Renneren.Eltanix;
using Visage;
using Newtonsoft.Json;
using UnityEngine;
using File = System.IO.File;

/// <summary>
/// One entry of the JSON array that Json.NET deserializes in ParseBinding.
/// </summary>
public class BindingContainer
{
    public string auName;
    public string blendshapeObjectName;
    // Limits are normalized between 0 and 1.
    public Vector2 limits;
    public bool inverted;
    /// <summary>
    /// Must be zero or more, or ParseBinding skips the entry.
    /// </summary>
    public float weight;
    /// <summary>
    /// Accepted from 1 to 16 inclusive.
    /// </summary>
    public int filterWindow;
    /// <summary>
    /// Accepted from 0 to 1 inclusive.
    /// </summary>
    public float filterAmount;
}

public class VisageBinder : Singleton<VisageBinder>
{
    private RennerenVisageTracker tracker;
    public bool configMode;
    public string bindingFolderName;

    void Start()
    {
        tracker = GetComponent<RennerenVisageTracker>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private string CurrentBindingPath()
    {
        var csman = CharacterManager.Instance;
        // The file name is the current character's name plus .json, so each character needs its
        // own binding file.
        return $"{Application.streamingAssetsPath}/{bindingFolderName}/{csman.characterNames[csman.currentCharacter]}.json";
    }

    public void SetupBinding()
    {
        LoadBinding(tracker, CurrentBindingPath());
    }

    /// <summary>
    /// Load a set of Action Unit bindings from the specified json file
    /// </summary>
    /// <param name="tracker"> Must be have a valid tracker, Action Units bindings are associated to the tracker</param>
    /// <param name="path">location of the binding profile</param>
    private void LoadBinding(VisageTracker tracker, string path)
    {
        StartCoroutine(GetBindingsAndroid(tracker, path));
    }

    public IEnumerator GetBindingsAndroid(VisageTracker tracker, string path)
    {
        var data = new WWW(path);
        // Yielding the WWW waits until the download finishes. On any error, no bindings are
        // created and nothing is logged.
        yield return data;

        if (!string.IsNullOrEmpty(data.error))
        {
            yield break;
        }
        ParseBinding(tracker, data.text);
    }

    public void ParseBinding(VisageTracker tracker, string data)
    {
        List<BindingContainer> bindings = new List<BindingContainer>();
        bindings = JsonConvert.DeserializeObject<List<BindingContainer>>(data);

        foreach (BindingContainer container in bindings)
        {
            var hasAttatchedUnit = false;
            var auName = container.auName;
            // au_jaw_drop entries are ignored. The jaw shape is instead driven by
            // au_lower_lip_drop_for_jaw, which tracks au_lower_lip_drop but looks up the
            // au_jaw_drop blend shape further down.
            if (auName == "au_jaw_drop")
            {
                continue;
            }

            if (auName == "au_lower_lip_drop_for_jaw")
            {
                hasAttatchedUnit = true;
                auName = "au_lower_lip_drop";

            }

            var blendshapeName = container.blendshapeObjectName;
            var search = container.blendshapeObjectName;
            // GameObject.Find returns only active objects. Targets that are missing or have no
            // SkinnedMeshRenderer are logged and skipped.
            var target = GameObject.Find(blendshapeName);
            if (target == null || target.GetComponent<SkinnedMeshRenderer>() == null)
            {
                Debug.LogError(target == null);
                Debug.LogError($"No valid blendshape target named '{blendshapeName}'");
                continue;
            }

            var min = container.limits.x;
            var max = container.limits.y;

            // A failed rule skips only that entry; e.g. limits (0.2, 1.5) fail the max check.
            if (min < 0 || min > 1)
            {
                Debug.LogErrorFormat("min limit {0} for {1} is invalid", min, blendshapeName);
                continue;
            }
            if (max < 0 || max > 1)
            {
                Debug.LogErrorFormat("max limit {0} for {1} is invalid", max, blendshapeName);
                continue;
            }
            if (container.weight < 0)
            {
                Debug.LogErrorFormat("weight {0} for {1} is invalid", container.weight, blendshapeName);
                continue;
            }
            if (container.filterWindow < 1 || container.filterWindow > 16)
            {
                Debug.LogErrorFormat("filter window {0} for {1} is invalid", container.filterWindow, blendshapeName);
                continue;
            }
            if (container.filterAmount < 0 || container.filterAmount > 1)
            {
                Debug.LogErrorFormat("filter amount {0} for {1} is invalid", container.filterAmount, blendshapeName);
                continue;
            }

            // A new component is added for each valid entry. Running SetupBinding again adds more
            // components; existing ones are not removed.
            ActionUnitBinding newBinding = tracker.gameObject.AddComponent<ActionUnitBinding>();
            newBinding.Name = auName + " -> " + search;

            newBinding.Tracker = tracker;
            newBinding.ActionUnitName = auName;
            newBinding.Limits = container.limits;

            newBinding.Inverted = container.inverted;
            newBinding.Weight = container.weight;
            newBinding.FilterWindowSize = container.filterWindow;
            newBinding.FilterConstant = container.filterAmount;

            // only one target is currently supported
            newBinding.Targets = new ActionUnitBindingTarget[1];
            newBinding.Targets[0] = new ActionUnitBindingTarget();
            newBinding.Targets[0].Renderer = GameObject.Find(blendshapeName).GetComponent<SkinnedMeshRenderer>();
            newBinding.Targets[0].Weight = 1.0f;

            // The name reverts to au_jaw_drop only for the blend-shape lookup. The binding keeps
            // tracking au_lower_lip_drop while moving the jaw shape.
            if (hasAttatchedUnit)
            {
                auName = "au_jaw_drop";
            }

            // If no blend shape matches, the component just added is destroyed.
            if (GetBlendshapeIndex(newBinding.Targets[0].Renderer, auName) == -1)
            {
                Debug.LogWarningFormat("Unable to find blendshape {0}", auName);
                Destroy(newBinding);
            }
            else
            {
                newBinding.Targets[0].BlendshapeIndex = GetBlendshapeIndex(newBinding.Targets[0].Renderer, auName);
            }
        }
        Debug.LogFormat("Bindings populated");

        if (configMode)
        {
            // Passes the whole deserialized list, including entries that were skipped above.
            RennerenUIManager.Instance.PopulateBindings(bindings);
        }
    }

    /// <summary>
    /// Returns the first blend shape whose name contains target, or -1 if none does. For example, a
    /// shape named Head.au_jaw_drop matches au_jaw_drop.
    /// </summary>
    private int GetBlendshapeIndex(SkinnedMeshRenderer rend, string target)
    {
        var mesh = rend.sharedMesh;
        for (int i = 0; i < mesh.blendShapeCount; i++)
        {
            var name = mesh.GetBlendShapeName(i);
            if (name.Contains(target))
            {
                return i;
            }
        }

        return -1;
    }

    public void SaveBindings()
    {
    }
}
