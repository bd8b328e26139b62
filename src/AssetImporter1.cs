/*
 * Builds menu buttons under "ButtonParent" from one of five Set fields and records that set on the
 * scene's AssetsScript. Every Import method refreshes the scene references, creates one prefab
 * copy per image with a sprite from menuIcons and a random background color, parents it to the
 * menu and finally assigns importedSet. Because imports append, calling two in a row leaves both
 * sets' buttons in the menu unless DeleteAll runs between them. The last import called decides
 * which set AssetsScript holds.
 */
using UnityEngine;

public class AssetImporter1 : MonoBehaviour {

    /// <summary>
    /// Palette for button backgrounds. It needs at least one entry, or the random index 0 has
    /// nothing to read.
    /// </summary>
    public Color[] randomColors;
    public GameObject menuPrefab;


    public Set dogSet;                                                                            //access to all sets
    public Set owlSet;
    public Set seaWorldSet;
    public Set easterSet;
    public Set castleSet;


    AssetsScript assetsScript;
    /// <summary>
    /// Filled by GetReferences. New buttons become its children, and DeleteAll removes them.
    /// </summary>
    Transform mainMenu;                                                                                       //to get all the buttons
    LevelManagerScript myScript;

    /// <summary>
    /// Called at the start of every public method, so scene changes are picked up. Camera.main
    /// needs a camera tagged MainCamera, or the component lookup throws.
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

        // A snapshot of the current children. DestroyImmediate removes each object from the parent
        // at once, so walking live indices while destroying would miss half of them.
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
        // Repeatedly destroys the first child until the parent is empty.
        while (mainMenu.childCount > 0)
        {
            DestroyImmediate(mainMenu.GetChild(0).gameObject);
        }
    }

    public void ImportDogApplication()
    {
        GetReferences();
        // The count of images sets the number of buttons, and menuIcons is read at the same index,
        // so it must be at least that long.
        for (int j = 0; j < dogSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = dogSet.menuIcons[j];       //change its sprite
            // The integer Random.Range upper bound is exclusive. A three-color palette gives index
            // 0, 1 or 2.
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];     //change its color
            // With 15 images, the names run from Picture0 to Picture14. A later import reuses the
            // same names, so duplicates appear if the menu is not cleared first.
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            // Parenting with the default worldPositionStays can change the local scale, so it is
            // reset to one here.
            newItem0.transform.localScale = Vector3.one;
            // Applies to indices 0 through 9 only. From the eleventh button on, the prefab's
            // grandchild object is kept.
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);     //destroy the NewImage text
            }
        }

        // Set last, after the loop. If AssetsScript is missing, the exception comes only after all
        // buttons are already built.
        assetsScript.importedSet = dogSet;
    }

    public void ImportOwlApplication()
    {
        GetReferences();
        for (int j = 0; j < owlSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = owlSet.menuIcons[j];       //change its sprite

            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];     //change its color
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);     //destroy the NewImage text
            }
        }


        assetsScript.importedSet = owlSet;
    }

    public void ImportSeaWorldApplication()
    {
        GetReferences();
        for (int j = 0; j < seaWorldSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);														
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = seaWorldSet.menuIcons[j];       
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];  
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);     //destroy the NewImage text
            }
        }

        assetsScript.importedSet = seaWorldSet;
    }

    public void ImportEasterApplication()
    {
        GetReferences();
        for (int j = 0; j < easterSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);														
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = easterSet.menuIcons[j];        
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];   
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);    
            }
        }

        assetsScript.importedSet = easterSet;
    }

    public void ImportCastleApplication()
    {
        GetReferences();
        for (int j = 0; j < castleSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);														
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = castleSet.menuIcons[j];      
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];       
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);    
            }
        }

        assetsScript.importedSet = castleSet;
    }
}
