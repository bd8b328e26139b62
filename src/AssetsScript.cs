/*
 * Shared holder for the Set that AssetImporter4 last imported.
 */
using UnityEngine;

public class AssetsScript : MonoBehaviour
{

    public Set importedSet;
}
