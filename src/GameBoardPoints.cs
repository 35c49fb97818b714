/*
 * The positions of the board's 100 squares in the space of the pins' parent, square 1 first. The
 * board is 10 x 10 with square 1 at the bottom left, and its rows run alternately to the right and
 * to the left.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameBoardPoints : MonoBehaviour
{
    public static GameBoardPoints instace;
    public float squareSize = 60;
    [HideInInspector]
    public List<Vector3> waypoints;

    private void Awake()
    {
        if (instace == null)
        {
            instace = this;
        }
        waypoints = new List<Vector3>();
        for (int square = 0; square < 100; square++)
        {
            int row = square / 10;
            int column = row % 2 == 0 ? square % 10 : 9 - square % 10;
            waypoints.Add(new Vector3((column - 4.5f) * squareSize, (row - 4.5f) * squareSize, 0));
        }
    }
}
