/*
 * Fills the "ButtonParent" menu with one button for each image of a chosen Set, then hands that
 * Set to the scene's AssetsScript. Each Import method first calls GetReferences to find the menu
 * parent, the camera component and the AssetsScript. It then builds buttons from the shared
 * menuPrefab and randomColors, so those inspector fields must be assigned before any import. The
 * import methods add to whatever buttons already exist, and DeleteAll empties the parent first
 * when a clean menu is wanted.
 */
using UnityEngine;

public class AssetImporter : MonoBehaviour {

     /// <summary>
     /// Each new button's background color is picked from this palette. It must hold at least one
     /// color, because with an empty array the picked index 0 is out of range.
     /// </summary>
     public Color[] randomColors;
     public GameObject menuPrefab;


     public Set application1;                                                                            //access to all sets
     public Set animalSet;
     public Set flowerSet;
     public Set christmasSet;
     public Set catSet;
    

     AssetsScript assetsScript;
     Transform mainMenu;                                                                                       //to get all the buttons
     LevelManagerScript myScript;

    /// <summary>
    /// These lookups run on every public call rather than once. GameObject.Find only sees active
    /// objects, so a missing or inactive "ButtonParent" makes the .transform access throw before
    /// anything is built.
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

        // The children are copied to an array first because DestroyImmediate detaches a child at
        // once and shifts the later indices. Destroying by index inside one loop would skip every
        // second child.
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
        // Always removes index 0, so the shrinking child count ends the loop once the parent is
        // empty.
        while (mainMenu.childCount > 0)
        {
            DestroyImmediate(mainMenu.GetChild(0).gameObject);
        }
    }

    public void ImportApplication1()
    {
        GetReferences();
        // The loop length comes from images, but the sprites come from menuIcons, so menuIcons
        // needs at least as many entries as images.
        for (int j = 0; j < application1.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = application1.menuIcons[j];       //change its sprite

            // Random.Range with integers excludes the upper bound, which gives an index from 0 to
            // Length-1.
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];     //change its color
            // Buttons are named by position, so a set of 12 images yields Picture0 through
            // Picture11.
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            // SetParent keeps the world scale by default, so the local scale is reset to one to
            // fit the parent's layout.
            newItem0.transform.localScale = Vector3.one;
            // Only the first ten buttons lose the grandchild object. With 12 images, Picture10 and
            // Picture11 keep it.
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);     //destroy the NewImage text
            }
        }

        
        // Runs after all buttons exist. If the scene has no AssetsScript, this line throws and the
        // buttons stay in the menu without the set being recorded.
        assetsScript.importedSet = application1;
     }

    public void ImportAnimalApp()
    {
        GetReferences();
        for (int j = 0; j < animalSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = animalSet.menuIcons[j];       //change its sprite

            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];     //change its color
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);     //destroy the NewImage text
            }
        }

        assetsScript.importedSet = animalSet;
    }

    public void ImportFlowerApp()
    {
        GetReferences();
        for (int j = 0; j < flowerSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);														
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = flowerSet.menuIcons[j];       
            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];    
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);     //destroy the NewImage text
            }
        }

        assetsScript.importedSet = flowerSet;
    }

    public void ImportChristmasApp()
    {
        GetReferences();
        for (int j = 0; j < christmasSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = christmasSet.menuIcons[j];        //change its sprite

            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];     //change its color
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);     //destroy the NewImage text
            }
        }

        assetsScript.importedSet = christmasSet;
    }

    public void ImportCatApp()
    {
        GetReferences();
        for (int j = 0; j < catSet.images.Length; j++)
        {
            GameObject newItem0 = Instantiate(menuPrefab);
            newItem0.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = catSet.menuIcons[j];						//change its sprite

            newItem0.GetComponent<UnityEngine.UI.Image>().color = randomColors[Random.Range(0, randomColors.Length)];     //change its color
            newItem0.name = "Picture" + j.ToString();
            newItem0.transform.SetParent(mainMenu);
            newItem0.transform.localScale = Vector3.one;
            if (j < 10)
            {
                DestroyImmediate(newItem0.transform.GetChild(0).GetChild(0).gameObject);     //destroy the NewImage text
            }
        }

        assetsScript.importedSet = catSet;
    }
}
