/*
 * Holds an inspector list of promoted apps, each with ID, package name and icon.
 */
using UnityEngine;

public class BundleScript : MonoBehaviour {

    public CrossPromotion[] crossPromotions;
}

[System.Serializable]
public class CrossPromotion
{
    public int appID;
    public string packagename;
    public Sprite appIcon;
}
