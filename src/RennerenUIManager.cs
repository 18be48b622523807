/*
 * Singleton for a sliding configuration panel of binding entries. PopulateBindings replaces every
 * entry with one built from entryPrefab for each BindingContainer. ToggleConfigUI slides the
 * panel, the main camera and the save button's fade over 0.5 s. configIsOpen flips only when the
 * slide completes, so a toggle made mid-slide repeats the same direction.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Gamelogic.Extensions;
using Renneren.Eltanix;

public class RennerenUIManager : Singleton<RennerenUIManager> {

    public GameObject entryPrefab;
    public RectTransform configPanel;
    public Transform configContent;
    public Image sliderButtonImage;
    public Button saveButton;
    public Sprite previousButtonSprite;
    public Sprite nextButtonSprite;

    bool configIsOpen = false;

    public List<EntryController> entries;

	// Use this for initialization
	void Start () {
        entries = new List<EntryController>();
        sliderButtonImage.sprite = nextButtonSprite;
        saveButton.interactable = false;
        saveButton.image.DOFade(0,0);
    }

    public void PopulateBindings(List<BindingContainer> bindings){

        foreach (var entry in entries)
        {
            GameObject.Destroy(entry.gameObject);
        }

        // Destroy takes effect later in the frame, but the list is cleared now so that it holds
        // only the new entries.
        entries.Clear();

        foreach (var b in bindings)
        {
            AddConfigEntry(b);
        }
    }

    void AddConfigEntry(BindingContainer binding)
    {
        var entryObject = Instantiate(entryPrefab);
        // Passing false keeps the prefab's local layout rather than its world position under the
        // new parent.
        entryObject.transform.SetParent(configContent, false);
        var entryController = entryObject.GetComponent<EntryController>();
        entries.Add(entryController);
        entryController.PopulateEntry(binding);
    }

    public void ToggleConfigUI()
    {
        
        Debug.Log(Screen.width);

        float m = Screen.width / 1920f;
        if (!configIsOpen)
        {
            Camera.main.transform.DOMoveX(0.34f, 0.5f);
            saveButton.image.DOFade(1f, 0.5f);
            // The open x position is a fraction of screen width. A 1920-pixel-wide screen gives
            // 1920 × 0.645 ≈ 1238 pixels.
            configPanel.DOMoveX(Screen.width * 0.645f, 0.5f).SetEase(Ease.OutSine).OnComplete(() =>
            {
                configIsOpen = true;
                saveButton.interactable = true;
                sliderButtonImage.sprite = previousButtonSprite;
                
            });
        }
        else
        {
            Camera.main.transform.DOMoveX(0f, 0.5f);
            saveButton.image.DOFade(0f, 0.5f);
            configPanel.DOMoveX(0, 0.5f).SetEase(Ease.OutSine).OnComplete(() =>
            {
                configIsOpen = false;
                saveButton.interactable = false;
                sliderButtonImage.sprite = nextButtonSprite;
            });
        }

    }
}
