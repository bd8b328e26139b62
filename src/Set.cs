/*
 * Serializable group of sprites set in the Inspector, with images and menuIcons read by the same
 * index.
 */
using UnityEngine;

[System.Serializable]
public class Set
{
    public string name;
    public Sprite[] images;
    public Sprite[] menuIcons;
}
