/*
 * Swaps a board piece with the empty place when the two are neighbours, keeping each child's name
 * equal to its place number.
 */
using UnityEngine;

public class LevelManagerScript : MonoBehaviour
{
    public static LevelManagerScript Instance;
    public static bool isSwaping;

    public Transform board;                 //the pieces, laid out row by row by the grid layout
    public int columns = 3;
    public int emptyIndex;                  //the place of the empty piece
    public AudioSource clickAudio;

    void Awake()
    {
        Instance = this;
    }

    public void CheckIfCanMove(int index)
    {
        int distance = System.Math.Abs(index - emptyIndex);
        bool sameRow = index / columns == emptyIndex / columns;
        // With 3 columns and the empty place at 4, place 5 moves (same row, distance 1) and place
        // 1 moves (distance 3, directly above). Place 3 does not move: its distance is 1, but it
        // is in row 1 and the empty place is in row 0.
        if ((sameRow && distance == 1) || distance == columns)
        {
            isSwaping = true;
            Transform piece = board.GetChild(index);
            Transform empty = board.GetChild(emptyIndex);
            piece.SetSiblingIndex(emptyIndex);      //swap their places
            empty.SetSiblingIndex(index);
            piece.gameObject.name = emptyIndex.ToString();
            empty.gameObject.name = index.ToString();
            emptyIndex = index;
            isSwaping = false;
        }
    }

    public void PlayClickAudio()
    {
        clickAudio.Play();
    }
}
