/*
 * Fills the menu container named "ButtonParent" with one prefab button per image of a chosen Set,
 * or empties that container. Each import method first looks up the container, the main camera's
 * LevelManagerScript and the scene's AssetsScript. It then builds the buttons and finally stores
 * the chosen set in AssetsScript.importedSet, where other components can read which set is active.
 * The five import methods differ only in which serialized Set field they read. Imports add to the
 * existing children rather than replacing them.
 */
using UnityEngine;
using UnityEngine.UI;

public class AssetImporter4 : MonoBehaviour
{
    /// <summary>
    /// Random.Range(0, Length) with ints excludes the upper bound, so every index it returns is
    /// valid. An empty array makes the colour lookup throw.
    /// </summary>
    public Color[] randomColors;

    public GameObject menuPrefab;
    public Set animeSet;
    public Set autumnSet;
    public Set carSet;
    public Set citySet;
    public Set halloweenSet;

    AssetsScript assetsScript;
    Transform mainMenu;
    LevelManagerScript myScript;

    /// <summary>
    /// Called at the start of each public entry point so the fields are resolved before use.
    /// GameObject.Find only sees active objects, so a missing or inactive ButtonParent makes
    /// .transform throw.
    /// </summary>
    void GetReferences()
    {
        mainMenu = GameObject.Find("ButtonParent").transform;
        myScript = Camera.main.GetComponent<LevelManagerScript>();
        assetsScript = FindObjectOfType<AssetsScript>();
    }

    public void DeleteAll()
    {
        GetReferences();

        // Children are copied into an array before any are destroyed. DestroyImmediate detaches
        // each child at once, which would shift the remaining indices and shrink childCount
        // mid-loop.
        GameObject[] array = new GameObject[mainMenu.childCount];

        for (int i = 0; i < mainMenu.childCount; i++)
        {
            array[i] = mainMenu.GetChild(i).gameObject;
        }

        for (int i = 0; i < array.Length; i++)
        {
            DestroyImmediate(array[i]);
        }
    }


    void UnloadPreviousApp()
    {
        GetReferences();

        for (int i = 0; i < mainMenu.childCount; i++)
        {
            DestroyImmediate(mainMenu.GetChild(0).gameObject);
        }

    }

    public void ImportAnimeApplication()
    {
        GetReferences();
        // Loops over images but reads menuIcons at the same index, so menuIcons must be at least
        // as long as images.
        for (int j = 0; j < animeSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<Image>().sprite = animeSet.menuIcons[j];
            newItem0.GetComponent<Image>().color = randomColors[Random.Range(0, randomColors.Length)];
            // Names run Picture0, Picture1 and so on, matching the index into the set's arrays.
            newItem0.name = "Picture" + j;
            newItem0.transform.SetParent(mainMenu);
            // Reset after parenting because SetParent keeps the world transform by default, which
            // can change the local scale under a scaled canvas.
            newItem0.transform.localScale = Vector3.one;
            // Only the first ten buttons lose the first child of their icon. With 15 images,
            // Picture0 to Picture9 lose it and Picture10 to Picture14 keep it.
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);
            }
        }
        // Assigned after all buttons exist, so importedSet matches the buttons now in the menu.
        assetsScript.importedSet = animeSet;
    }

    public void ImportAutumnApplication()
    {
        GetReferences();
        // Same steps as the anime import, reading autumnSet.
        for (int j = 0; j < autumnSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<Image>().sprite = autumnSet.menuIcons[j];
            newItem0.GetComponent<Image>().color = randomColors[Random.Range(0, randomColors.Length)];
            newItem0.name = "Picture" + j;
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);
            }
        }
        assetsScript.importedSet = autumnSet;
    }

    public void ImportCarApplication()
    {
        GetReferences();
        // Same steps as the anime import, reading carSet.
        for (int j = 0; j < carSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<Image>().sprite = carSet.menuIcons[j];
            newItem0.GetComponent<Image>().color = randomColors[Random.Range(0, randomColors.Length)];
            newItem0.name = "Picture" + j;
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);
            }
        }
        assetsScript.importedSet = carSet;
    }

    public void ImportCityApplication()
    {
        GetReferences();
        // Same steps as the anime import, reading citySet.
        for (int j = 0; j < citySet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<Image>().sprite = citySet.menuIcons[j];
            newItem0.GetComponent<Image>().color = randomColors[Random.Range(0, randomColors.Length)];
            newItem0.name = "Picture" + j;
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);
            }
        }
        assetsScript.importedSet = citySet;
    }

    public void ImportHalloweenApplication()
    {
        GetReferences();
        // Same steps as the anime import, reading halloweenSet.
        for (int j = 0; j < halloweenSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<Image>().sprite = halloweenSet.menuIcons[j];
            newItem0.GetComponent<Image>().color = randomColors[Random.Range(0, randomColors.Length)];
            newItem0.name = "Picture" + j;
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);
            }
        }
        assetsScript.importedSet = halloweenSet;
    }

}
