/*
 * Holds the ad sequences and bundle IDs set in the Inspector and serializes them with JsonUtility,
 * either into the JsonString field or as a return value. All three methods apply the same check
 * that both arrays are non-empty.
 */
using UnityEngine;
using System.Xml.Serialization;


[System.Serializable]
public class AllGamesData
{
    public AdSequence[] Adsequence;
 public   string[] AllBundleIds;
}

public class JsonGenerator : MonoBehaviour
{
    public AllGamesData GamesList;
   public string JsonString;

    // Use this for initialization
    void Start()
    {

    }

    public bool DataisPresent()
    {
        if (GamesList.AllBundleIds.Length > 0 && GamesList.Adsequence.Length>0)
        {
          
        return true;
        }
        
            return false;
        
    }
    public void GenerateJson()
    {
        if (GamesList.AllBundleIds.Length > 0 && GamesList.Adsequence.Length > 0)
        {
            // JsonUtility writes only public and SerializeField members, so each AdSequence's
            // private count and isFirst are left out of the JSON.
            JsonString = JsonUtility.ToJson(GamesList);
           
        }
        else
        {
            Debug.LogError("NO Data in the Inspector window");
        }

    }

    public string FetchJson()
    {
        if (GamesList.AllBundleIds.Length > 0 && GamesList.Adsequence.Length > 0)
        {
            return JsonUtility.ToJson(GamesList);
        }
        else
        {
            Debug.LogError("NO Data in the Inspector window, Failed to Fetch");
        }
        // When either array is empty, the return value is this fixed text rather than JSON, so
        // callers should check DataisPresent first.
        return "abc";

    }
}
