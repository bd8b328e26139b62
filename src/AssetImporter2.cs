/*
 * Populates the menu under "ButtonParent" with buttons for one of five image sets and passes that
 * set to AssetsScript. Each Import method follows the same order: look up the scene objects, copy
 * menuPrefab once per image, set its icon sprite and a random color, name and parent it, then
 * store the set. DeleteAll and UnloadPreviousApp both clear the menu's children. The import
 * methods never clear it themselves, so a fresh menu needs a clear first.
 */
using UnityEngine;

public class AssetImporter2 : MonoBehaviour {

    /// <summary>
    /// Source of random button colors. It must not be empty, since indexing with 0 on an empty
    /// array throws.
    /// </summary>
    public Color[] randomColors;
    public GameObject menuPrefab;


    public Set forestSet;                                                                            //access to all sets
    public Set horseSet;
    public Set dragonSet;
    public Set fantasySet;
    public Set musicSet;
   

    AssetsScript assetsScript;
    Transform mainMenu;                                                                                       //to get all the buttons
    LevelManagerScript myScript;

    /// <summary>
    /// Refreshes the three references on each call. If no active object named "ButtonParent"
    /// exists, the chained .transform throws a NullReferenceException.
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

        // Collects every child before destroying any, because DestroyImmediate shrinks childCount
        // at once and shifts indices down.
        GameObject[] oldMenuObjects = new GameObject[mainMenu.childCount];

        for (int i = 0; i < mainMenu.childCount; i++)
        {
            oldMenuObjects[i] = mainMenu.GetChild(i).gameObject;
        }
        // Then destroy them.
        for (int j = 0; j < oldMenuObjects.Length; j++)
        {
            DestroyImmediate(oldMenuObjects[j]);
        }
    }

    void UnloadPreviousApp()
    {
        GetReferences();
        // Each pass destroys the current first child, and the loop stops when childCount reaches
        // zero.
        while (mainMenu.childCount > 0)
        {
            DestroyImmediate(mainMenu.GetChild(0).gameObject);
        }
    }

    public void ImportForestApplication()
    {
        GetReferences();
        // One button per entry in images. The matching menuIcons entry is used for the sprite, so
        // that array must be no shorter.
        for (int j = 0; j < forestSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = forestSet.menuIcons[j];       //change its sprite
            // Picks a color index between 0 and Length-1, because the integer Random.Range leaves
            // out the maximum.
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];     //change its color
            // Names follow the loop index, for example Picture0 for the first image of the set.
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            // Restores unit local scale after SetParent, which by default keeps the world
            // transform.
            newItem0.transform.localScale = Vector3.one;
            // For indices under ten, the first child of the icon child is destroyed. A 20-image
            // set keeps it on Picture10 to Picture19.
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);     //destroy the NewImage text
            }
        }


        // Assigned only after the loop finishes, so AssetsScript holds the set whose buttons were
        // just added.
        assetsScript.importedSet = forestSet;
    }

    public void ImportHorseApplication()
    {
        GetReferences();
        for (int j = 0; j < horseSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);														
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = horseSet.menuIcons[j];      
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];    
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);    
            }
        }


        assetsScript.importedSet = horseSet;
    }

    public void ImportDragonApplication()
    {
        GetReferences();
        for (int j = 0; j < dragonSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);														
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = dragonSet.menuIcons[j];      
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];    
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);    
            }
        }

        assetsScript.importedSet = dragonSet;
    }

    public void ImportFantasyApplication()
    {
        GetReferences();
        for (int j = 0; j < fantasySet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);														
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = fantasySet.menuIcons[j];      
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];     
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);     
            }
        }

        assetsScript.importedSet = fantasySet;
    }

    public void ImportMusicApplication()
    {
        GetReferences();
        for (int j = 0; j < musicSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);														
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = musicSet.menuIcons[j];     
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];       
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);   
            }
        }

        assetsScript.importedSet = musicSet;
    }
}
