/*
 * Shows a random ad texture loaded from Resources. The list is chosen by saved language: ENGLISH,
 * the two Latin American languages, or a generic list for anything else. Each load unloads the
 * previous texture and avoids repeating the last index when the list has more than one entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class StaticAdManager : MonoBehaviour
{
	public RawImage staticAdImage;

	[Header("Ad Repos")]
	public string[] adImages_ENG;
    public string[] adImages_LATAM;
    public string[] adImages_GENERIC;

    Texture2D tex;

    int adIndexCache;

	void Start ()
	{
        LoadAdImage();
	}

    public void LoadAdImage()
    {
        string region = PlayerPrefs.GetString("LanguagePref", Ben10Strings.Languages[0]);
        Debug.LogFormat("STATICADMANAGER || Region is {0}", region);

        if(region == "ENGLISH")
            {
                LoadNextAd(adImages_ENG);
            }
        else if(region == "PORTUGUESE (BRAZIL)" || region == "SPANISH (LATIN AMERICA)")
        {
            LoadNextAd(adImages_LATAM);
        }
        else
            {
            LoadNextAd(adImages_GENERIC);
        }
    }

	void Update ()
	{
	}

    void LoadNextAd(string[] imageRepo)
    {
		Resources.UnloadAsset(tex);

        // The integer Random.Range excludes its upper bound, giving 0 to Length-1. With 3 ads
        // after showing index 1, the loop rerolls until it gets 0 or 2.
        var index = Mathf.FloorToInt(Random.Range(0,imageRepo.Length));
        if(imageRepo.Length > 1)
        {
            while (index == adIndexCache)
            {
                index = Mathf.FloorToInt(Random.Range(0,imageRepo.Length));
            }
        }

        string path = imageRepo[index];

        Debug.Log("loading ad text from " + path);

		tex = Resources.Load(path) as Texture2D;
		staticAdImage.texture = tex;

        adIndexCache = index;
    }
}
