/*
 * Builds one fixed layout of snakes and ladders and shares it through a static field set in Awake.
 * Each Pattern method replaces all six public lists with hard-coded square numbers and names. It
 * then instantiates that layout's snake and ladder prefabs from Resources and parents them under
 * this object. The lists stay null until some Pattern method runs, so code that reads them needs
 * one called first, and a later Pattern call swaps in its own lists wholesale.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameProcess : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance to run Awake; any later instance leaves it pointing at that first
    /// one.
    /// </summary>
    public static GameProcess instace;
    /// <summary>
    /// Assigned only inside a Pattern method, to the copy of the prefab it instantiates, so this
    /// and LadderParent are null before then.
    /// </summary>
    GameObject SnakeParent;
    GameObject LadderParent;

    [HideInInspector]
    public List<int> SnakeHead;                                         // backpath
    [HideInInspector]
    public List<int> SnakeTail;
    [HideInInspector]
    public List<int> LadderHead;                                        // forwardPath
    [HideInInspector]
    public List<int> LadderTail;
    [HideInInspector]
    public List<string> SnakeName;
    [HideInInspector]
    public List<string> LadderName;

    void Awake()
    {
        // The null check means a second component running Awake never overwrites an instance that
        // is already set.
        if (instace == null)
        {
            instace = this;
        }
    }

    /// <summary>
    /// Ten snakes and ten ladders. List order, not numeric order, decides which head goes with
    /// which tail, so head 77 pairs with tail 28 while head 81 pairs with tail 62.
    /// </summary>
    public void Pattern1()
    {
        this.SnakeHead = new List<int>
        {
            22,
            36,
            42,
            68,
            77,
            81,
            86,
            94,
            96,
            98
        };

        this.SnakeTail = new List<int>
        {
            2,
            8,
            40,
            49,
            28,
            62,
            74,
            71,
            84,
            63
        };

        this.LadderHead = new List<int>()
        {
            16,
            61,
            43,
            39,
            51,
            67,
            65,
            87,
            97,
            92
        };

        this.LadderTail = new List<int>()
        {
            6,
            10,
            18,
            21,
            30,
            48,
            57,
            69,
            75,
            90
        };

        // The asset is cast with as, so a missing or non-GameObject resource at this path yields
        // null and Instantiate fails. Each pattern loads its own numbered prefab pair.
        SnakeParent = Instantiate(Resources.Load("SnakeParent/SnakeParent1") as GameObject);
        LadderParent = Instantiate(Resources.Load("LadderParent/LadderParent1") as GameObject);

        // Passing false keeps the prefab's local position, rotation and scale relative to this
        // object rather than preserving its world placement.
        SnakeParent.transform.SetParent(transform, false);
        LadderParent.transform.SetParent(transform, false);

        this.SnakeName = new List<string>()
        {
            "Snake1",
            "Snake2",
            "Snake3",
            "Snake4",
            "Snake5",
            "Snake6",
            "Snake7",
            "Snake8",
            "Snake9",
            "Snake10"
        };

        this.LadderName = new List<string>()
        {
            "Ladder1",
            "Ladder2",
            "Ladder3",
            "Ladder4",
            "Ladder5",
            "Ladder6",
            "Ladder7",
            "Ladder8",
            "Ladder9",
            "Ladder10"
        };
    }
    /// <summary>
    /// Uneven layout with thirteen snakes but ten ladders, so readers of these lists need each
    /// list's own Count rather than one shared total.
    /// </summary>
    public void Pattern2()
    {
        this.SnakeHead = new List<int>
        {
            13,
            15,
            17,
            46,
            44,
            42,
            73,
            75,
            77,
            91,
            95,
            97,
            99
        };

        this.SnakeTail = new List<int>
        {
            9,
            7,
            5,
            34,
            36,
            38,
            69,
            67,
            65,
            50,
            87,
            85,
            83
        };

        this.LadderHead = new List<int>()
        {
            28,
            26,
            24,
            81,
            53,
            55,
            57,
            88,
            86,
            84
        };

        this.LadderTail = new List<int>()
        {
            14,
            16,
            18,
            40,
            47,
            45,
            43,
            74,
            76,
            78
        };

        // Loads the second prefab pair, which is expected to show the thirteen snakes and ten
        // ladders listed above.
        SnakeParent = Instantiate(Resources.Load("SnakeParent/SnakeParent2") as GameObject);
        LadderParent = Instantiate(Resources.Load("LadderParent/LadderParent2") as GameObject);

        SnakeParent.transform.SetParent(transform, false);
        LadderParent.transform.SetParent(transform, false);

        this.SnakeName = new List<string>()
        {
            "Snake1",
            "Snake2",
            "Snake3",
            "Snake4",
            "Snake5",
            "Snake6",
            "Snake7",
            "Snake8",
            "Snake9",
            "Snake10",
            "Snake11",
            "Snake12",
            "Snake13"
        };

        this.LadderName = new List<string>()
        {
            "Ladder1",
            "Ladder2",
            "Ladder3",
            "Ladder4",
            "Ladder5",
            "Ladder6",
            "Ladder7",
            "Ladder8",
            "Ladder9",
            "Ladder10"
        };
    }
    /// <summary>
    /// Seven snakes and seven ladders. The longest drop sends 99 back to 2, and the ladder starting
    /// at 9 climbs to 92.
    /// </summary>
    public void Pattern3()
    {
        this.SnakeHead = new List<int>   // 시작 위치
        {
            18,
            36,
            54,
            93,
            95,
            97,
            99
        };

        this.SnakeTail = new List<int>  // 끝나는 위치
        {
            3,
            5,
            7,
            73,
            55,
            37,
            2
        };

        this.LadderHead = new List<int>()
        {
            24,
            46,
            68,
            92,
            98,
            96,
            94
        };

        this.LadderTail = new List<int>()
        {
            4,
            6,
            8,
            9,
            23,
            45,
            67
        };

        // Same load-and-parent steps as the other patterns, using the third prefab pair.
        SnakeParent = Instantiate(Resources.Load("SnakeParent/SnakeParent3") as GameObject);
        LadderParent = Instantiate(Resources.Load("LadderParent/LadderParent3") as GameObject);

        SnakeParent.transform.SetParent(transform, false);
        LadderParent.transform.SetParent(transform, false);

        this.SnakeName = new List<string>()
        {
            "Snake1",
            "Snake2",
            "Snake3",
            "Snake4",
            "Snake5",
            "Snake6",
            "Snake7"
        };

        this.LadderName = new List<string>()
        {
            "Ladder1",
            "Ladder2",
            "Ladder3",
            "Ladder4",
            "Ladder5",
            "Ladder6",
            "Ladder7"
        };
    }
    /// <summary>
    /// Same ten-and-ten shape as Pattern1 but with different squares. Changing an entry in one list
    /// needs the partner list edited at the same index, or every later pair shifts.
    /// </summary>
    public void Pattern4()
    {
        this.SnakeHead = new List<int>
        {
            23,
            43,
            56,
            61,
            69,
            86,
            90,
            94,
            96,
            98
        };

        this.SnakeTail = new List<int>
        {
            5,
            38,
            25,
            59,
            12,
            54,
            72,
            73,
            84,
            63
        };

        this.LadderHead = new List<int>()
        {
            21,
            55,
            26,
            48,
            76,
            70,
            83,
            95,
            99,
            91
        };

        this.LadderTail = new List<int>()
        {
            3,
            8,
            16,
            32,
            37,
            50,
            64,
            77,
            80,
            89
        };

        // Loads the fourth prefab pair; its contents have to match the squares listed above.
        SnakeParent = Instantiate(Resources.Load("SnakeParent/SnakeParent4") as GameObject);
        LadderParent = Instantiate(Resources.Load("LadderParent/LadderParent4") as GameObject);

        SnakeParent.transform.SetParent(transform, false);
        LadderParent.transform.SetParent(transform, false);

        this.SnakeName = new List<string>()
        {
            "Snake1",
            "Snake2",
            "Snake3",
            "Snake4",
            "Snake5",
            "Snake6",
            "Snake7",
            "Snake8",
            "Snake9",
            "Snake10"
        };

        this.LadderName = new List<string>()
        {
            "Ladder1",
            "Ladder2",
            "Ladder3",
            "Ladder4",
            "Ladder5",
            "Ladder6",
            "Ladder7",
            "Ladder8",
            "Ladder9",
            "Ladder10"
        };
    }
}
