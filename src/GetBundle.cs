/*
 * Loads an AssetBundle at startup, preferring a copy cached under the persistent data folder.
 * Otherwise it downloads the bundle from bundleWebLocation and writes the bytes to that cache. The
 * bundle is kept in a static field, so it outlives this component. Once loading ends,
 * ShowCrossPromotion hides the promotion button when no bundle is available. When one is, it fills
 * buttonParent with up to ten shuffled promotion buttons read from the bundle's CrossPromoPrefab,
 * each opening a store page.
 */
using System;
using System.IO;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GetBundle : MonoBehaviour
{
    public int appId;
    // Assign the location where the bundle is stored
    public string bundleWebLocation;
    string bundlePath;
    bool getBundle;
    public static AssetBundle assetBundle;

    public RectTransform buttonParent;

    public GameObject crossPromoButton;
    public GameObject crossPrefab;
    private string storeLink = "https://play.google.com/store/apps/details?id=";
    // Use this for initialization
    IEnumerator Start()
    {
        // Folder path only; the cached file itself is bundleFolder/bundle inside it.
        bundlePath = Application.persistentDataPath + "/bundleFolder";

        if (!Directory.Exists(bundlePath))
        {
            Debug.Log("folderNotFound");
            // CreateDirectory returns the persistent data folder, creating it if needed, and the
            // subfolder is then added under it.
            DirectoryInfo filesD = Directory.CreateDirectory(Application.persistentDataPath);
            filesD.CreateSubdirectory("bundleFolder");
        }
        else
        {
            Debug.Log("folder found");
        }

        //PRINT THE PATH
        Debug.Log(bundlePath);
        //CHECK IF THE FILE EXISTS

        if (File.Exists(Application.persistentDataPath + "/bundleFolder/bundle"))
            {
            Debug.Log("found bundle");
            getBundle = true;
            }
            else
            {
            Debug.Log("didnt find bundle");
            getBundle = false;
            }

        //PRINT THE PATH
        Debug.Log("file://"+ Application.persistentDataPath + "/bundleFolder/bundle");
        //IF WE HAVE THE BUNDLE IN THE FILE OPEN THAT
        if (getBundle)
        {
            //STORE IT IN AN ASSET BUNDLE OBJECT
            WWW www = new WWW("file://"+ Application.persistentDataPath + "/bundleFolder/bundle");
            yield return www;

            // An empty error string means the local read succeeded.
            if (string.IsNullOrEmpty(www.error))
            {
                //KEEP THE BUNDLE IF IT IS STILL LOADED FROM A LAST VISIT
                if (assetBundle == null)
                    assetBundle = www.assetBundle;
            }
            else
            {
                Debug.Log(www.error);
            }
        }
        //IF WE DONT HAVE THE BUNDLE
        else
        {
            //GRAB THE BUNDLE
            WWW www = new WWW(bundleWebLocation);
            yield return www;

            //WAIT UNTIL ITS REALLY DONE
            yield return new WaitUntil(() => www.isDone);

            //IF IT DOESNT HAVE AN ERROR WHEN DONE SAVE THE BUNDLE FOR USE WHEN NOT WIFI
            if (string.IsNullOrEmpty(www.error))
            {
                // This local shadows the folder-path field and holds the full file path of the
                // cache.
                string bundlePath = Application.persistentDataPath + "/bundleFolder/bundle";
                Debug.Log(bundlePath);
                // Writing the cache here means the next start takes the local branch above, even
                // without a network.
                File.WriteAllBytes(bundlePath, www.bytes);
                assetBundle = www.assetBundle;

            }
            //IF IT HAD AN ERROR WHEN DOWNLOADING THE BUNDLE PRINT THIS ERROR OUT
            else
            {
                Debug.Log(www.error+ "length " + www.error.Length);
            }

        }

        // Runs after both success and failure; a null bundle makes it hide the button instead.
        ShowCrossPromotion();
    }

    public void OpenUrl(string storeLocation)
    {
        Application.OpenURL(storeLocation);
    }

    void ShowCrossPromotion()
    {
        if (assetBundle != null)
        {
            Debug.Log("turning on button");
            crossPromoButton.SetActive(true);
            // The bundle must contain a GameObject named CrossPromoPrefab carrying a BundleScript.
            // Otherwise the next lines throw outside the try block.
            GameObject prefab = assetBundle.LoadAsset<GameObject>("CrossPromoPrefab");

            BundleScript myScript = prefab.GetComponent<BundleScript>();
            // Shuffles the prefab's array in place, so the button order differs per run.
            ShuffleList(myScript.crossPromotions);
            int count = 0;
            Debug.Log("CP LENGTH " + myScript.crossPromotions.Length);
            for (int i = 0; i < myScript.crossPromotions.Length; i++)
            {
                // count rises on every pass, so only the first ten shuffled entries get buttons;
                // later passes do nothing.
                count++;
                // An exception while building one button is caught, and the loop moves on to the
                // next entry.
                try
                {
                    if (count <= 10)
                    {
                        GameObject crossButton = Instantiate(crossPrefab);
                        crossButton.transform.SetParent(buttonParent);
                        crossButton.transform.localScale = Vector3.one;
                        crossButton.name = myScript.crossPromotions[i].appID.ToString();
                        // Declared inside the loop so each click listener captures its own package
                        // link.
                        string link2 = storeLink + myScript.crossPromotions[i].packagename;
                        crossButton.GetComponent<Button>().onClick.AddListener(() =>LevelManagerScript.Instance.PlayClickAudio());
                        crossButton.GetComponent<Button>().onClick.AddListener(() => OpenUrl(link2));
                        crossButton.transform.GetChild(0).GetComponent<Image>().sprite = myScript.crossPromotions[i].appIcon;
                    }
                }
                catch
                {
                   
                }
            }
        }
        else
        {
            Debug.Log("turning off button");
            crossPromoButton.SetActive(false);
        }
    }

    /// <summary>
    /// Fisher–Yates shuffle in place; the returned array is the same one passed in.
    /// </summary>
    public static CrossPromotion[] ShuffleList(CrossPromotion[] array)
    {
        System.Random rand = new System.Random();
        {
            CrossPromotion temp;
            int n = array.Length;
            for (int i = 0; i < n; ++i)
            {
                // NextDouble is below 1, so r lies in i..n-1. With n = 4, i = 1 and a draw of 0.7,
                // r = 1 + (int)2.1 = 3, swapping entries 1 and 3.
                int r = i + (int)(rand.NextDouble() * (n - i));
                temp = array[r];
                array[r] = array[i];
                array[i] = temp;
            }
        }
        return array;
    }
}
