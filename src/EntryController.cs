/*
 * Maps a BindingContainer to and from a set of UI input fields and a toggle. PopulateEntry writes
 * the binding's values into the fields as text. Binding reads them back into a new container, but
 * only after ValidateEntries has checked each numeric field, and it returns null if any check
 * fails. The blendshapeIndex field is used only during validation.
 */
using UnityEngine;
using UnityEngine.UI;

public class EntryController : MonoBehaviour 
{
	public InputField auName;
	public InputField blendshapeObjectName;
	public InputField blendshapeIndex;
	public InputField limitsMin;
	public InputField limitsMax;
	public Toggle inverted;
	public InputField weight;
	public InputField filterWindow;
	public InputField filterAmount;

	public void PopulateEntry(BindingContainer binding)
	{
		auName.text = binding.auName;
		blendshapeObjectName.text = binding.blendshapeObjectName;
		limitsMin.text = binding.limits.x.ToString();
		limitsMax.text = binding.limits.y.ToString();
		inverted.isOn = binding.inverted;
		weight.text = binding.weight.ToString();
		filterWindow.text = binding.filterWindow.ToString();
		filterAmount.text = binding.filterAmount.ToString();
	}

	public BindingContainer Binding()
	{
		// Validation runs TryParse on these same texts, so the Parse calls below only ever receive
		// text that parses.
		if (ValidateEntries())
        {
            return new BindingContainer()
			{
				auName = auName.text,
				blendshapeObjectName = blendshapeObjectName.text,
				limits = new Vector2(float.Parse(limitsMin.text), float.Parse(limitsMax.text)),
				inverted = inverted.isOn,
				weight = float.Parse(weight.text),
				filterWindow = int.Parse(filterWindow.text),
				filterAmount = float.Parse(filterAmount.text)
			};
		}
		else
        {
            Debug.LogErrorFormat("Your entries are invalid!");
        }

		// Callers must handle null, which is returned whenever validation fails.
		return null;
	}

	bool ValidateEntries()
	{
		// Every check runs even after an earlier one fails, so each bad field logs its own error
		// before false is returned.
		bool result = true;

		int intValue = 0;

		if(int.TryParse(blendshapeIndex.text, out intValue))
		{
			if(intValue < 0)
			{
				Debug.LogErrorFormat("Blendshape index {0} for {1} is invalid", intValue, blendshapeObjectName.text);
				result = false;
			}
		}
		else
		{
			Debug.LogErrorFormat("blendshapeIndex parse error");
			result = false;
		}

		float floatValue = 0f;

		// Each limit must lie between 0 and 1 inclusive, e.g. 1.2 fails. The min and max are never
		// compared with each other, so min greater than max still passes.
		if(float.TryParse(limitsMin.text, out floatValue))
		{
			if(floatValue < 0f || floatValue > 1f)
			{
				Debug.LogErrorFormat("max limit {0} for {1} is invalid", floatValue, blendshapeObjectName.text);
				result = false;
			}
		}
		else
		{
			Debug.LogErrorFormat("min limit parse error");
			result = false;
		}

		if(float.TryParse(limitsMax.text, out floatValue))
		{
			if(floatValue < 0f || floatValue > 1f)
			{
				Debug.LogErrorFormat("max limit {0} for {1} is invalid", floatValue, blendshapeObjectName.text);
				result = false;
			}
		}
		else
		{
			Debug.LogErrorFormat("max limit parse error");
			result = false;
		}

		// Weight only has to be non-negative, so 0 passes and there is no upper bound.
		if(float.TryParse(weight.text, out floatValue))
		{
			if(floatValue < 0f)
			{
				Debug.LogErrorFormat("weight {0} for {1} is invalid", floatValue, blendshapeObjectName.text);
				result = false;
			}
		}
		else
		{
			Debug.LogErrorFormat("weight parse error");
			result = false;
		}

		// The filter window must be a whole number from 1 to 16 inclusive; 0 and 17 both fail.
		if(int.TryParse(filterWindow.text, out intValue))
		{
			if(intValue < 1 || intValue > 16)
			{
				Debug.LogErrorFormat("filter window {0} for {1} is invalid", intValue, blendshapeObjectName.text);
				result = false;
			}
		}
		else
		{
			Debug.LogErrorFormat("filter window parse error");
			result = false;
		}

		if(float.TryParse(filterAmount.text, out floatValue))
		{
			if(floatValue < 0f || floatValue > 1f)
			{
				Debug.LogErrorFormat("filter amount {0} for {1} is invalid", floatValue, blendshapeObjectName.text);
				result = false;
			}
		}
		else
		{
			Debug.LogErrorFormat("filter window parse error");
			result = false;
		}

		return result;
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
