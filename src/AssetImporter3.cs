/*
 * Creates one menu button per image of a selected set beneath "ButtonParent" and then assigns that
 * set to the AssetsScript found in the scene. GetReferences runs first in every public method, so
 * the scene must contain the named parent, a main camera and an AssetsScript. Each button gets its
 * icon from menuIcons, a background color chosen at random from randomColors, and a name built
 * from its index. Existing buttons are left in place, so DeleteAll is the way to start from an
 * empty menu.
 */
using UnityEngine;

public class AssetImporter3 : MonoBehaviour {

    /// <summary>
    /// Colors drawn at random for button backgrounds. At least one color is required.
    /// </summary>
    public Color[] randomColors;
    public GameObject menuPrefab;


    public Set loveSet;                                                                            //access to all sets
    public Set fairySet;
    public Set stormSet;
    public Set foodSet;
    public Set abstractSet;


    AssetsScript assetsScript;
    Transform mainMenu;                                                                                       //to get all the buttons
    LevelManagerScript myScript;

    /// <summary>
    /// Runs before every import or delete, so the fields always reflect the current scene rather
    /// than the state at load time.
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

        // Stores the children first because destroying them immediately reorders the parent. The
        // second loop then works on the fixed snapshot.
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
        // Destroys index 0 over and over, because each immediate destroy moves the next child into
        // that slot.
        while (mainMenu.childCount > 0)
        {
            DestroyImmediate(mainMenu.GetChild(0).gameObject);
        }
    }

    public void ImportLoveApplication()
    {
        GetReferences();
        // The loop runs images.Length times and reads menuIcons[j], so menuIcons must cover every
        // image index.
        for (int j = 0; j < loveSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = loveSet.menuIcons[j];       //change its sprite
            // Integer Random.Range never returns its upper bound, so the index stays inside the
            // palette.
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];//change its color
            // Button names follow the image index, for example Picture7 for the eighth image.
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            // The local scale is reset to one because parenting with the default world-position
            // setting can leave it scaled.
            newItem0.transform.localScale = Vector3.one;
            // Only buttons 0 to 9 have the nested object destroyed. Any button from index 10
            // upward keeps it.
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);     //destroy the NewImage text
            }
        }


        // Stored once the loop completes. A missing AssetsScript throws here, after the buttons
        // have already been added.
        assetsScript.importedSet = loveSet;
    }

    public void ImportFairyApplication()
    {
        GetReferences();
        for (int j = 0; j < fairySet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);														
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = fairySet.menuIcons[j];      
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)]; 
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);    
            }
        }

        assetsScript.importedSet = fairySet;
    }

    public void ImportStormApplication()
    {
        GetReferences();
        for (int j = 0; j < stormSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);														
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = stormSet.menuIcons[j];      
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];   
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);    
            }
        }

        assetsScript.importedSet = stormSet;
    }

    public void ImportFoodApplication()
    {
        GetReferences();
        for (int j = 0; j < foodSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);														
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = foodSet.menuIcons[j];       
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];  
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);    
            }
        }


        assetsScript.importedSet = foodSet;
    }

    public void ImportAbstractApplication()
    {
        GetReferences();
        for (int j = 0; j < abstractSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);														
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = abstractSet.menuIcons[j];     
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);    
            }
        }


        assetsScript.importedSet = abstractSet;
    }
}
