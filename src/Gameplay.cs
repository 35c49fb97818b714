/*
 * Runs a snakes-and-ladders board on a UI canvas. It supports two players, where the second player
 * can be driven by the computer, and it also supports three or four players. InitBoard must run
 * first: it looks up the pins and the computer button, picks one of four board patterns and keeps
 * that pattern's snake and ladder panels. A roll method draws 1 to 6 and animates the die. After
 * one second it books the move and starts a coroutine that hops the pin along GameBoardPoints
 * waypoints, applies GameProcess snakes and ladders, and hands the turn on. Turn flags plus
 * IsMoving and IsComplete gate every roll, and pins sharing a square are shrunk and offset so each
 * stays visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Both modes live in one component. The two-player path uses Player1/Player2,
/// DicePositionCount/DicePositionCount1 and Object1/Object2. The three- and four-player path uses
/// the MultiPlayer flags, the Multi positions and Pin1 to Pin4. The snake and ladder tween
/// callbacks are shared and branch on FourPlayer and ThreePlayer.
/// </summary>
public class Gameplay : MonoBehaviour
{
    /// <summary>
    /// Set in Awake by the first instance only; a later instance leaves it pointing at the first.
    /// </summary>
    public static Gameplay instace;
    /// <summary>
    /// Animation frames played in order while a die rolls. List 1 serves the first player in both
    /// modes and list 2 the second. Lists 3 and 4 are used only by the third and fourth multiplayer
    /// seats.
    /// </summary>
    public List<Sprite> diceAnimSprites1;
    public List<Sprite> diceAnimSprites2;
    public List<Sprite> diceAnimSprites3;
    public List<Sprite> diceAnimSprites4;
    /// <summary>
    /// Two-player die images: index 0 shows Player1's roll and index 1 shows Player2's.
    /// </summary>
    public List<Image> dice;
    /// <summary>
    /// Multiplayer die images, indexed by seat number minus one, so 0 to 3.
    /// </summary>
    public List<Image> FourPlayerDice;
    /// <summary>
    /// Final die faces. A roll r shows element r - 1, so a roll of 6 reads element 5.
    /// </summary>
    public List<Sprite> diceSprite1;
    public List<Sprite> diceSprite2;
    public List<Sprite> diceSprite3;
    public List<Sprite> diceSprite4;
    /// <summary>
    /// Two-player pins, moved for Player1 and Player2 respectively and found by path in InitBoard.
    /// </summary>
    GameObject Object1;
    GameObject Object2;
    /// <summary>
    /// Cloned snake and ladder parents of the chosen pattern. Their named children carry the
    /// iTweenPath routes the pins follow, and both are destroyed when someone wins.
    /// </summary>
    GameObject SnakePanel;
    GameObject LadderPanel;
    GameObject GameComplete;
    /// <summary>
    /// Dice2 button of the two-player layout. Its onClick is invoked from code after a move
    /// whenever Computer is set and the game is not over.
    /// </summary>
    GameObject ComputerButton;
    GameObject Motivation;
    GameObject Insufficient;
    /// <summary>
    /// Two-player turn flags. InitBoard sets Player1, and each finished or refused move swaps the
    /// pair.
    /// </summary>
    bool Player1;
    bool Player2;
    /// <summary>
    /// True while a roll is being resolved. Every roll method refuses to start while it is set.
    /// </summary>
    bool IsMoving;
    /// <summary>
    /// Set once a player lands exactly on the last square; it blocks further rolls and computer
    /// presses.
    /// </summary>
    bool IsComplete;
    /// <summary>
    /// Set by the multiplayer snake and ladder checks so the end of the move skips its own layout
    /// pass. The tween completion callback does that pass instead.
    /// </summary>
    bool IsPositionCheck;
    /// <summary>
    /// When set, the two-player game presses ComputerButton after each move and adds a random pause
    /// after a snake or ladder.
    /// </summary>
    public bool Computer;
    /// <summary>
    /// Latest roll of each two-player side, 1 to 6.
    /// </summary>
    int Player1Count;
    int Player2Count;
    /// <summary>
    /// Each two-player side's index before its current roll; the stepping loop starts from it.
    /// </summary>
    int Player1LastStatus;
    int Player2LastStatus;
    /// <summary>
    /// The mover's last status copied for MoveDiceOneByOne. It gives the loop start and, plus the
    /// roll plus one, the landing square number.
    /// </summary>
    int LastStatus;
    /// <summary>
    /// Zero until the first two-player move, which uses it to pick the first-move offsets.
    /// </summary>
    int FirstTime;
    /// <summary>
    /// Player1's zero-based waypoint index. Board square n is index n - 1, so index 99 is the last
    /// square.
    /// </summary>
    int DicePositionCount;
    /// <summary>
    /// Player2's waypoint index, kept the same way.
    /// </summary>
    int DicePositionCount1;

    #region FourPlayer
    /// <summary>
    /// Pins for seats 1 to 4 of the multiplayer board, found in InitBoard.
    /// </summary>
    GameObject Pin1;
    GameObject Pin2;
    GameObject Pin3;
    GameObject Pin4;
    /// <summary>
    /// Selects four-player rules. Together with ThreePlayer it decides the turn order, the
    /// scoreboard routine and the layout path taken by the tween callbacks.
    /// </summary>
    public bool FourPlayer;
    /// <summary>
    /// Multiplayer turn flags. FourPlayerMoveDiceOneByOne sets the next seat's flag and clears the
    /// others.
    /// </summary>
    bool MultiPlayer1;
    bool MultiPlayer2;
    bool MultiPlayer3;
    bool MultiPlayer4;
    /// <summary>
    /// Latest roll of each multiplayer seat.
    /// </summary>
    int MultiPlayer1Count;
    int MultiPlayer2Count;
    int MultiPlayer3Count;
    int MultiPlayer4Count;
    /// <summary>
    /// Each seat's position before its current roll, which is the square it is leaving.
    /// </summary>
    int MultiPlayer1LastStatus;
    int MultiPlayer2LastStatus;
    int MultiPlayer3LastStatus;
    int MultiPlayer4LastStatus;
    /// <summary>
    /// The mover's previous position, copied for the multiplayer stepping loop.
    /// </summary>
    int MultiPlayerLastStatus;
    /// <summary>
    /// Each seat's zero-based waypoint index, laid out like DicePositionCount. In three-player
    /// games Multi4Position is forced to -1 during shared-square checks.
    /// </summary>
    int Multi1Position;
    int Multi2Position;
    int Multi3Position;
    int Multi4Position;
    #endregion

    /// <summary>
    /// True when the two pins shared a square after the last two-player move. It starts true so the
    /// first move applies the FirstTime offsets.
    /// </summary>
    bool ScaleDown = true;
    /// <summary>
    /// Seat number, 1 to 4, that moved last. IsToScaleDownMultiPlayer compares every seat against
    /// this seat's position.
    /// </summary>
    int prevTurn;
    // MultiPlayer
    public bool ThreePlayer;
    /// <summary>
    /// Seat numbers, counted from 1, that share prevTurn's square after the last shared-square
    /// check; ScaleManagment reads it.
    /// </summary>
    List<int> Player;
    private void Awake()
    {
        // Only the first instance registers. Later ones are not destroyed but cannot be reached
        // through instace.
        if (instace == null)
        {
            instace = this;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    #region NormalGameLogic
    /// <summary>
    /// Prepares a round by caching every pin and the computer button, picking a board pattern, and
    /// giving the first turn to player 1 in both the two-player and the multiplayer flags. All
    /// later code relies on these references, so this has to run before any roll.
    /// </summary>
    public void InitBoard()
    {
        // Paths are relative to this object. A missing child makes Find return null, and reading
        // gameObject from it then throws.
        ComputerButton = transform.Find("TwoPlayer/Dices/Dice2").gameObject;
        Object1 = transform.Find("TwoPlayer/MovableObjects/Pin1").gameObject;
        Object2 = transform.Find("TwoPlayer/MovableObjects/Pin2").gameObject;
        
        Pin1 = transform.Find("FourPlayer/MovableObjects/Pin1").gameObject;
        Pin2 = transform.Find("FourPlayer/MovableObjects/Pin2").gameObject;
        Pin3 = transform.Find("FourPlayer/MovableObjects/Pin3").gameObject;
        Pin4 = transform.Find("FourPlayer/MovableObjects/Pin4").gameObject;
        // Unity's integer Range excludes its upper bound, so this yields 1 to 4, one value per
        // pattern branch below.
        int randomValue = UnityEngine.Random.Range(1, 5);
        if (randomValue == 1)
        {
            // GameProcess sets up the pattern's snake and ladder data. Straight afterwards, the
            // pattern's cloned snake and ladder parents are looked up under this object.
            GameProcess.instace.Pattern1();
            SnakePanel = transform.Find("SnakeParent1(Clone)").gameObject;
            LadderPanel = transform.Find("LadderParent1(Clone)").gameObject;
            
            // Both turn systems start on player 1, so the first roll belongs to player 1 whichever
            // mode is played.
            HelpIndicator.instace.ShowHelp("Player1");
            Player1 = true;
            MultiPlayer1 = true;
           
        }
        else if (randomValue == 2)
        {
            GameProcess.instace.Pattern2();
            SnakePanel = transform.Find("SnakeParent2(Clone)").gameObject;
            LadderPanel = transform.Find("LadderParent2(Clone)").gameObject;
            HelpIndicator.instace.ShowHelp("Player1");
            Player1 = true;
            MultiPlayer1 = true;
           
        }
        else if (randomValue == 3)
        {
            GameProcess.instace.Pattern3();
            SnakePanel = transform.Find("SnakeParent3(Clone)").gameObject;
            LadderPanel = transform.Find("LadderParent3(Clone)").gameObject;
            
            HelpIndicator.instace.ShowHelp("Player1");
            Player1 = true;
            MultiPlayer1 = true;
           
        }
        else if (randomValue == 4)
        {
            GameProcess.instace.Pattern4();
            SnakePanel = transform.Find("SnakeParent4(Clone)").gameObject;
            LadderPanel = transform.Find("LadderParent4(Clone)").gameObject;
           
            HelpIndicator.instace.ShowHelp("Player1");
            Player1 = true;
            MultiPlayer1 = true;
            
        }

    }

    /// <summary>
    /// Player1's roll, accepted only on Player1's turn with nothing moving and the game unfinished.
    /// The die animation and the movement coroutine run side by side; the movement waits one second
    /// before acting on the stored roll.
    /// </summary>
    public void GenerateRandomDiceCount()
    {
        if (Player1 && !IsMoving && !IsComplete)
        {
            IsMoving = true;
            // The integer Range excludes 7, so the roll is 1 to 6.
            Player1Count = Random.Range(1, 7);
            // Player index 0 draws on dice[0] with the first sprite lists.
            StartCoroutine(PlayDiceAnim(0, Player1Count));
            StartCoroutine(StartMovementOfPlayer1());
        }
    }

    /// <summary>
    /// Decides whether Player1's roll can be used. A roll that would reach index 100 or beyond is
    /// refused: from index 96 a 4 is refused, and the turn passes without moving. Otherwise the
    /// index is advanced at once, before any animation, and the stepping coroutine is started.
    /// </summary>
    IEnumerator StartMovementOfPlayer1()
    {
        yield return new WaitForSeconds(1f);
        if (DicePositionCount + Player1Count < 100)
        {
            Player1LastStatus = DicePositionCount;
            DicePositionCount = DicePositionCount + Player1Count;
            // win Condition Check
            if (((Player1LastStatus + 1) + Player1Count) == 100)
            {
                // The test (old index + 1) + roll == 100 means the new index is 99, the last
                // square. From index 95, a 4 gives 96 + 4 = 100, so the move runs with the win
                // flag.
                StartCoroutine(MoveDiceOneByOne(Player1Count, true));
            }
            else
            {
                IsComplete = false;
                StartCoroutine(MoveDiceOneByOne(Player1Count));
            }
        }
        else
        {
            // Refused roll: show the Insufficient popup and hand the turn over without moving.
            CreateInsufficient();
            HelpIndicator.instace.ShowHelp("Player2");
            Player1 = false;
            Player2 = true;
            // IsMoving is cleared here because no stepping coroutine runs to clear it.
            IsMoving = false;
            // Computer Play
            if (Computer && !IsComplete)
                ComputerButton.GetComponent<Button>().onClick.Invoke();
        }
    }

    /// <summary>
    /// Player2's roll, guarded and timed like Player1's but using Player2Count and die image 1.
    /// </summary>
    public void GenerateOtherPlayerCount()
    {
        if (Player2 && !IsMoving && !IsComplete)
        {
            IsMoving = true;
            Player2Count = Random.Range(1, 7);
            StartCoroutine(PlayDiceAnim(1, Player2Count));
            StartCoroutine(StartMovementOfPlayer2());
        }
    }

    IEnumerator StartMovementOfPlayer2()
    {
        yield return new WaitForSeconds(1f);
        // Same limit and win test as Player1's, applied to Player2's index.
        if (DicePositionCount1 + Player2Count < 100)
        {
            Player2LastStatus = DicePositionCount1;
            DicePositionCount1 = DicePositionCount1 + Player2Count;
            // win Condition Check
            if (((Player2LastStatus + 1) + Player2Count) == 100)
            {
                StartCoroutine(MoveDiceOneByOne(Player2Count, true));
            }
            else
            {
                IsComplete = false;
                StartCoroutine(MoveDiceOneByOne(Player2Count));
            }
        }
        else
        {
            // Refused roll for Player2: the turn returns to Player1. This branch does not press
            // ComputerButton.
            CreateInsufficient();
            HelpIndicator.instace.ShowHelp("Player1");
            Player1 = true;
            Player2 = false;
            IsMoving = false;
        }
    }

    /// <summary>
    /// Spawns the popup shown when a roll overshoots the last square. It is reset to the origin at
    /// unit scale, placed under this board, and its POPINOUT trigger is fired.
    /// </summary>
    void CreateInsufficient()
    {
        Insufficient = Instantiate(Resources.Load("GameComplete/Insufficient") as GameObject);
        Insufficient.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        Insufficient.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        // Parented after its position and scale are set; SetParent with one argument keeps the
        // world position.
        Insufficient.transform.SetParent(this.transform);
        Insufficient.GetComponent<Animator>().SetTrigger("POPINOUT");
    }

    /// <summary>
    /// Settles a pin after a hop. With Default 0 it drops 5 units and returns to scale 1 over 0.1
    /// s; any other value lifts it 5 units and leaves the scale alone. The stepping loops raise
    /// each hop by 5, so the plain call puts the pin back on its waypoint, and the final call with
    /// 1 leaves it 5 units above its landing square.
    /// </summary>
    void JumpUp(GameObject Pin, int Default = 0)
    {
        if (Default == 0)
        {
            LeanTween.move(Pin.GetComponent<RectTransform>(), Pin.GetComponent<RectTransform>().anchoredPosition3D + new Vector3(0, -5, 0), 0.1f).setEase(LeanTweenType.easeInOutBack);
            LeanTween.scale(Pin.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.1f).setEase(LeanTweenType.easeInOutBack);
        }
        else
        {
            LeanTween.move(Pin.GetComponent<RectTransform>(), Pin.GetComponent<RectTransform>().anchoredPosition3D + new Vector3(0, 5, 0), 0.1f).setEase(LeanTweenType.easeInOutBack);
        }
    }

    /// <summary>
    /// Animates a two-player move that StartMovement has already booked, then applies snakes and
    /// ladders, handles a win and passes the turn. The pin to move comes from the Player1/Player2
    /// flags, which must keep naming the mover until the swap near the end. That swap happens only
    /// after the snake and ladder checks.
    /// </summary>
    IEnumerator MoveDiceOneByOne(int count, bool Flag = false)
    {
        GameObject Dice = null;
        // Undo the shared-square layout left by the previous move, returning both pins to scale 1.
        // The first move ever pushes Object1 15 left and Object2 15 right. Later moves push
        // Object1 15 right and Object2 15 left, reversing the offsets CheckForScaleUpdate applied.
        if (ScaleDown)
        {
            if (FirstTime == 0)
            {
                FirstTime = 1;
                LeanTween.move(Object1.GetComponent<RectTransform>(), Object1.GetComponent<RectTransform>().localPosition + new Vector3(-15, 0, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Object1.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeInOutBack);
                // On the first move, the second pin starts only after the first pin's 0.2 s tween.
                yield return new WaitForSeconds(0.2f);
                LeanTween.move(Object2.GetComponent<RectTransform>(), Object2.GetComponent<RectTransform>().localPosition + new Vector3(15, 0, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Object2.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeInOutBack);
            }
            else
            {
                LeanTween.move(Object1.GetComponent<RectTransform>(), Object1.GetComponent<RectTransform>().localPosition + new Vector3(15, 0, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Object1.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeInOutBack);

                LeanTween.move(Object2.GetComponent<RectTransform>(), Object2.GetComponent<RectTransform>().localPosition + new Vector3(-15, 0, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Object2.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeInOutBack);
            }
        }
        if (Player1)
        {
            Dice = Object1;
            LastStatus = Player1LastStatus;
        }
        else if (Player2)
        {
            Dice = Object2;
            LastStatus = Player2LastStatus;
        }
        // Visits count + 1 waypoints, starting on the current one. From index 10 with a roll of 3,
        // the pin hops on 10, 11, 12 and 13, taking 0.24 s per hop.
        for (int i = LastStatus; i <= LastStatus + count; i++)
        {
            if (i < 100)
            {
                // Each hop targets 5 units above the waypoint at scale 1.1. JumpUp after the 0.12
                // s wait brings the pin back down to normal size.
                LeanTween.move(Dice.GetComponent<RectTransform>(), GameBoardPoints.instace.waypoints[i] + new Vector3(0, 5, 0), 0.1f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Dice.GetComponent<RectTransform>(), new Vector3(1.1f, 1.1f, 1.1f), 0.1f).setEase(LeanTweenType.easeInOutBack);
                yield return new WaitForSeconds(0.12f);
                JumpUp(Dice);
                //Sound
                if (i < LastStatus + count)
                {
                    // The step sound plays on every hop except the landing square, so a roll of 3
                    // gives three sounds.
                    SoundsManager.instance.PlayPlayerStepSound();
                }
                yield return new WaitForSeconds(0.12f);
            }
        }

        // Leaves the pin lifted 5 units on its landing square.
        JumpUp(Dice, 1);
        // Win: after a 0.3 s pause the round is marked complete, both panels are destroyed, the
        // names are ordered into the scoreboard and the winning screen is shown. The coroutine
        // then carries on with the checks and the turn swap, but IsComplete blocks any later roll
        // or computer press.
        if (Flag)
        {
            SoundsManager.instance.ReachDestinationSound();
            yield return new WaitForSeconds(0.3f);
            IsComplete = true;
            Destroy(SnakePanel);
            Destroy(LadderPanel);
            //Check Scoreboard
            if (DicePositionCount > DicePositionCount1)
            {
                // The player further along is written to slot 0. When the indexes are equal,
                // Player2 takes slot 0.
                ScoreManager.instace.PlayerNameArray[0] = MainScreen.instace.TwoPlayer.transform.Find("Dices/Player1").gameObject.GetComponent<Text>().text;
                ScoreManager.instace.PlayerNameArray[1] = MainScreen.instace.TwoPlayer.transform.Find("Dices/Player2").gameObject.GetComponent<Text>().text;
            }
            else
            {
                ScoreManager.instace.PlayerNameArray[0] = MainScreen.instace.TwoPlayer.transform.Find("Dices/Player2").gameObject.GetComponent<Text>().text;
                ScoreManager.instace.PlayerNameArray[1] = MainScreen.instace.TwoPlayer.transform.Find("Dices/Player1").gameObject.GetComponent<Text>().text;
            }
            ScoreManager.instace.WinningScreen();
        }
        // Lays out the pins for the positions as they stand now. If a snake or ladder is hit, its
        // tween callback calls this again with the destination index.
        CheckForScaleUpdate();
        // The landing square number is the new index + 1, which matches GameProcess's one-based
        // lists. The snake check waits for any chained ladder check, but neither waits for the
        // one-second path tween; the input lock they set covers that tween.
        yield return CheckSnakeHeadFound(LastStatus + count + 1, Dice);
        // Checks the original landing square for a ladder tail.
        yield return CheckLadderTailFound(LastStatus + count + 1, Dice);
        // Roll gating is released here, but the turn flags below still name the mover until the
        // swap.
        IsMoving = false;
        // Computer Play
        if (Computer)
        {
            // In computer games, a pause follows a snake (0.5 to 1 s) or a ladder (0.7 to 1 s),
            // with input locked for the same time. Both tests use the original landing square.
            bool IsPresent = GameProcess.instace.SnakeHead.Contains(LastStatus + count + 1);
            if (IsPresent)
            {
                var WaitForComputer = Random.Range(0.5f, 1f);
                InputController.instace.DisableInput(WaitForComputer);
                yield return new WaitForSeconds(WaitForComputer);
            }
            IsPresent = GameProcess.instace.LadderTail.Contains(LastStatus + count + 1);
            if (IsPresent)
            {
                var WaitForComputer = Random.Range(0.7f, 1f);
                InputController.instace.DisableInput(WaitForComputer);
                yield return new WaitForSeconds(WaitForComputer);
            }
        }

        // The turn swap runs after every move, including the winning one.
        if (Player1)
        {
            HelpIndicator.instace.ShowHelp("Player2");
            Player1 = false;
            Player2 = true;
        }
        else if (Player2)
        {
            HelpIndicator.instace.ShowHelp("Player1");
            Player1 = true;
            Player2 = false;
        }
        if(Computer && !IsComplete)
            ComputerButton.GetComponent<Button>().onClick.Invoke();

    }
    /// <summary>
    /// Lays out the two pins after a move. If both indexes are equal, the pins shrink to 0.8 and
    /// sit 15 units to either side. With NewValue set, which is a snake or ladder destination, they
    /// are placed around that waypoint; otherwise they shift from where they stand, and HaveChangeY
    /// adjusts one of them afterwards. If the indexes differ, both pins simply return to scale 1.
    /// NewValue 0 means no destination, so a destination of index 0 takes the no-destination path.
    /// </summary>
    void CheckForScaleUpdate(int NewValue = 0)
    {
        ScaleDown = IsToScaleDown();
        if (ScaleDown)
        {
            if (NewValue != 0)
            {
                if (Player1)
                {
                    LeanTween.move(Object1.GetComponent<RectTransform>(), GameBoardPoints.instace.waypoints[NewValue] + new Vector3(-15, 0, 0), 0.5f).setEase(LeanTweenType.easeInOutBack);
                    LeanTween.scale(Object1.GetComponent<RectTransform>(), new Vector3(0.8f, 0.8f, 0.8f), 0.5f).setEase(LeanTweenType.easeInOutBack);

                    LeanTween.move(Object2.GetComponent<RectTransform>(), GameBoardPoints.instace.waypoints[NewValue] + new Vector3(15, 0, 0), 0.5f).setEase(LeanTweenType.easeInOutBack);
                    LeanTween.scale(Object2.GetComponent<RectTransform>(), new Vector3(0.8f, 0.8f, 0.8f), 0.5f).setEase(LeanTweenType.easeInOutBack);
                }
                else if (Player2)
                {
                    // On Player2's flag, Object1 is shifted from its current spot instead of being
                    // placed on the waypoint.
                    LeanTween.move(Object1.GetComponent<RectTransform>(), Object1.GetComponent<RectTransform>().localPosition + new Vector3(-15, 0, 0), 0.5f).setEase(LeanTweenType.easeInOutBack);
                    LeanTween.scale(Object1.GetComponent<RectTransform>(), new Vector3(0.8f, 0.8f, 0.8f), 0.5f).setEase(LeanTweenType.easeInOutBack);

                    LeanTween.move(Object2.GetComponent<RectTransform>(), GameBoardPoints.instace.waypoints[NewValue] + new Vector3(15, 0, 0), 0.5f).setEase(LeanTweenType.easeInOutBack);
                    LeanTween.scale(Object2.GetComponent<RectTransform>(), new Vector3(0.8f, 0.8f, 0.8f), 0.5f).setEase(LeanTweenType.easeInOutBack);
                }
            }
            else
            {
                LeanTween.move(Object1.GetComponent<RectTransform>(), Object1.GetComponent<RectTransform>().localPosition + new Vector3(-15, 0, 0), 0.5f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Object1.GetComponent<RectTransform>(), new Vector3(0.8f, 0.8f, 0.8f), 0.5f).setEase(LeanTweenType.easeInOutBack);

                LeanTween.move(Object2.GetComponent<RectTransform>(), Object2.GetComponent<RectTransform>().localPosition + new Vector3(15, 0, 0), 0.5f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Object2.GetComponent<RectTransform>(), new Vector3(0.8f, 0.8f, 0.8f), 0.5f).setEase(LeanTweenType.easeInOutBack);
                StartCoroutine(HaveChangeY());
            }
        }
        else
        {
            LeanTween.scale(Object1.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.5f).setEase(LeanTweenType.easeInOutBack);
            LeanTween.scale(Object2.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.5f).setEase(LeanTweenType.easeInOutBack);
        }
    }

    /// <summary>
    /// Waits for the 0.5 s layout tween, then lifts one pin 5 units: Object2 if Player1's flag is
    /// set at that moment, otherwise Object1 if Player2's is. The flags are read after the wait, so
    /// they reflect any turn swap made meanwhile.
    /// </summary>
    IEnumerator HaveChangeY()
    {
        yield return new WaitForSeconds(0.5f);
        if (Player1)
        {
            Object2.GetComponent<RectTransform>().anchoredPosition3D = Object2.GetComponent<RectTransform>().anchoredPosition3D + new Vector3(0, 5, 0);
        }
        else if (Player2)
        {
            Object1.GetComponent<RectTransform>().anchoredPosition3D = Object1.GetComponent<RectTransform>().anchoredPosition3D + new Vector3(0, 5, 0);
        }
    }

    /// <summary>
    /// True whenever the two indexes match, including at the start of the game when both are 0.
    /// </summary>
    bool IsToScaleDown()
    {
        if (DicePositionCount == DicePositionCount1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// LastPos is a one-based square. If it is a snake head, this shows a taunt popup, locks input
    /// for the one-second slide, starts the slide along the snake's path, and sets the current
    /// player's index to the tail square minus one. It then checks the new square + 1 for a ladder
    /// tail. The pin's final placement and layout come later, from SetPositionOfDiceAfterSnake.
    /// </summary>
    IEnumerator CheckSnakeHeadFound(int LastPos, GameObject Dice)
    {
        bool IsPresent = GameProcess.instace.SnakeHead.Contains(LastPos);
        if (IsPresent)
        {
            CreateMotivation();
            SetRandomText("Snake");
            Motivation.transform.SetParent(this.transform);
            Motivation.GetComponent<Animator>().SetTrigger("POPINOUT");
            // Locks input for the same one second that the slide tween takes.
            InputController.instace.DisableInput(1.0f);

            // One list index ties together the SnakeHead, SnakeName and SnakeTail entries of a
            // snake; IndexOf takes the first match.
            int value = GameProcess.instace.SnakeHead.IndexOf(LastPos);
            SetAnimationOfSnake(value, Dice);
            // Fetches the tail's waypoint and finds its first index, which is tail - 1 when no two
            // waypoints are equal: a tail on square 7 gives index 6.
            var NewPosition = GameBoardPoints.instace.waypoints.IndexOf(GameBoardPoints.instace.waypoints[GameProcess.instace.SnakeTail[value] - 1]);
            if (Player1)
            {
                DicePositionCount = NewPosition;

            }
            else if (Player2)
            {
                DicePositionCount1 = NewPosition;

            }
            //Check Snake Ladder Again
            if (Player1)
            {
                // Index + 1 turns the tail index back into its square number for the ladder
                // lookup.
                yield return CheckLadderTailFound(DicePositionCount + 1,Dice);

            }
            else if (Player2)
            {
                yield return CheckLadderTailFound(DicePositionCount1 + 1,Dice);

            }

        }
        yield return null;
    }

    /// <summary>
    /// Picks one of three captions for a ladder or snake popup; Random.Range(1, 4) gives 1 to 3.
    /// Motivation must already exist, and any other Name leaves the caption unchanged.
    /// </summary>
    void SetRandomText(string Name)
    {
        int value = Random.Range(1, 4);
        if (Name == "Ladder")
        {
            if (value == 1)
            {
                Motivation.transform.Find("Text").GetComponent<Text>().text = "BRAVO";
            }
            else if (value == 2)
            {
                Motivation.transform.Find("Text").GetComponent<Text>().text = "AMAGING";
            }
            else
            {
                Motivation.transform.Find("Text").GetComponent<Text>().text = "NICE";
            }
        }
        else if (Name == "Snake")
        {
            if (value == 1)
            {
                Motivation.transform.Find("Text").GetComponent<Text>().text = "OOPS. .";
            }
            else if (value == 2)
            {
                Motivation.transform.Find("Text").GetComponent<Text>().text = "SORRY";
            }
            else
            {
                Motivation.transform.Find("Text").GetComponent<Text>().text = "HA. .HA. .";
            }
        }
    }

    /// <summary>
    /// Spawns a fresh popup on each call. Unlike CreateInsufficient it does not parent it, so
    /// callers set the text first and then parent it.
    /// </summary>
    void CreateMotivation()
    {
        Motivation = Instantiate(Resources.Load("GameComplete/Motivation") as GameObject);
        Motivation.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 0, 0);
        Motivation.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
    }

    /// <summary>
    /// Ladder counterpart of the snake check: it locks input, starts the climb and sets the current
    /// player's index to the ladder head minus one. It then calls itself for the new square + 1, so
    /// chained ladders are followed one after another. It ends at the first square with no ladder
    /// tail.
    /// </summary>
    IEnumerator CheckLadderTailFound(int LastPos, GameObject Dice)
    {
        bool IsPresent = GameProcess.instace.LadderTail.Contains(LastPos);
        if (IsPresent)
        {
            CreateMotivation();
            SetRandomText("Ladder");
            Motivation.transform.SetParent(this.transform);
            Motivation.GetComponent<Animator>().SetTrigger("POPINOUT");
            InputController.instace.DisableInput(1.0f);
            int value = GameProcess.instace.LadderTail.IndexOf(LastPos);
            SetAnimationOfLadder(value, Dice);
            // A head on square h becomes index h - 1, the same conversion used for snake tails.
            var NewPosition = GameBoardPoints.instace.waypoints.IndexOf(GameBoardPoints.instace.waypoints[GameProcess.instace.LadderHead[value] - 1]);
            if (Player1)
            {
                DicePositionCount = NewPosition;

            }
            else if (Player2)
            {
                DicePositionCount1 = NewPosition;

            }
            //Check Snake Ladder Again
            if (Player1)
            {
                yield return CheckLadderTailFound(DicePositionCount + 1,Dice);

            }
            else if (Player2)
            {
                yield return CheckLadderTailFound(DicePositionCount1 + 1,Dice);

            }

        }
        yield return null;
    }

    /// <summary>
    /// Starts the slide for the snake at list index SnakeName. Only the names Snake1 to Snake13
    /// have a branch. Any other name starts no tween, so SetPositionOfDiceAfterSnake is never
    /// called for it.
    /// </summary>
    void SetAnimationOfSnake(int SnakeName, GameObject Dice)
    {
        if (GameProcess.instace.SnakeName[SnakeName] == "Snake1")
        {
            ReturnAnimationOfSnake("Snake1", SnakeName, Dice);
        }
        else if (GameProcess.instace.SnakeName[SnakeName] == "Snake2")
        {
            ReturnAnimationOfSnake("Snake2", SnakeName, Dice);
        }
        else if (GameProcess.instace.SnakeName[SnakeName] == "Snake3")
        {
            ReturnAnimationOfSnake("Snake3", SnakeName, Dice);
        }
        else if (GameProcess.instace.SnakeName[SnakeName] == "Snake4")
        {
            ReturnAnimationOfSnake("Snake4", SnakeName, Dice);
        }
        else if (GameProcess.instace.SnakeName[SnakeName] == "Snake5")
        {
            ReturnAnimationOfSnake("Snake5", SnakeName, Dice);
        }
        else if (GameProcess.instace.SnakeName[SnakeName] == "Snake6")
        {
            ReturnAnimationOfSnake("Snake6", SnakeName, Dice);
        }
        else if (GameProcess.instace.SnakeName[SnakeName] == "Snake7")
        {
            ReturnAnimationOfSnake("Snake7", SnakeName, Dice);
        }
        else if (GameProcess.instace.SnakeName[SnakeName] == "Snake8")
        {
            ReturnAnimationOfSnake("Snake8", SnakeName, Dice);
        }
        else if (GameProcess.instace.SnakeName[SnakeName] == "Snake9")
        {
            ReturnAnimationOfSnake("Snake9", SnakeName, Dice);
        }
        else if (GameProcess.instace.SnakeName[SnakeName] == "Snake10")
        {
            ReturnAnimationOfSnake("Snake10", SnakeName, Dice);
        }
        else if (GameProcess.instace.SnakeName[SnakeName] == "Snake11")
        {
            ReturnAnimationOfSnake("Snake11", SnakeName, Dice);
        }
        else if (GameProcess.instace.SnakeName[SnakeName] == "Snake12")
        {
            ReturnAnimationOfSnake("Snake12", SnakeName, Dice);
        }
        else if (GameProcess.instace.SnakeName[SnakeName] == "Snake13")
        {
            ReturnAnimationOfSnake("Snake13", SnakeName, Dice);
        }
    }

    //after snake 
    void SetPositionOfDiceAfterSnake(Hashtable value)
    {
        // iTween completion callback. It unpacks the snake index and pin that
        // ReturnAnimationOfSnake packed, and snaps the pin to the tail's waypoint.
        GameObject Dice = (GameObject)value["value2"];
        var SnakeName = (int)value["value1"];
        Dice.GetComponent<RectTransform>().anchoredPosition3D = GameBoardPoints.instace.waypoints[GameProcess.instace.SnakeTail[SnakeName] - 1];

        // Two-player games redo the layout around the tail index. Three- and four-player games run
        // the shared-square pass for prevTurn, which also clears IsMoving.
        if (!FourPlayer)
        {
            if (ThreePlayer)
            {
                CheckScaleForMultiPlayer();
            }
            else
            {
                CheckForScaleUpdate(GameProcess.instace.SnakeTail[SnakeName] - 1);
            }
        }
        else
        {
            CheckScaleForMultiPlayer();
        }
    }

    /// <summary>
    /// Plays the snake sound and tweens the pin, linearly over one second, along the path stored on
    /// SnakePanel's child with this name. The Hashtable carries the snake index and the pin to the
    /// completion callback, which iTween finds by name on this component's GameObject.
    /// </summary>
    void ReturnAnimationOfSnake(string Name, int SnakeName, GameObject Dice)
    {
        SoundsManager.instance.PlayKillSound();

        Hashtable ht = new Hashtable();
        ht.Add("value1", SnakeName);
        ht.Add("value2", Dice);

        // Path nodes come from that child's iTweenPath component.
        List<Vector3> Path = SnakePanel.transform.Find(Name).GetComponent<iTweenPath>().nodes;
        iTween.MoveTo(Dice, iTween.Hash("path", Path.ToArray(), "easetype", iTween.EaseType.linear, "time", 1f, "oncomplete", "SetPositionOfDiceAfterSnake", "oncompletetarget", this.gameObject, "oncompleteparams", ht));
    }
    
    /// <summary>
    /// Ladder counterpart, with branches for Ladder1 to Ladder10 only.
    /// </summary>
    void SetAnimationOfLadder(int LadderName, GameObject Dice)
    {
        if (GameProcess.instace.LadderName[LadderName] == "Ladder1")
        {
            AnimationOfLadder("Ladder1", LadderName, Dice);
        }
        else if (GameProcess.instace.LadderName[LadderName] == "Ladder2")
        {
            AnimationOfLadder("Ladder2", LadderName, Dice);
        }
        else if (GameProcess.instace.LadderName[LadderName] == "Ladder3")
        {
            AnimationOfLadder("Ladder3", LadderName, Dice);
        }
        else if (GameProcess.instace.LadderName[LadderName] == "Ladder4")
        {
            AnimationOfLadder("Ladder4", LadderName, Dice);
        }
        else if (GameProcess.instace.LadderName[LadderName] == "Ladder5")
        {
            AnimationOfLadder("Ladder5", LadderName, Dice);
        }
        else if (GameProcess.instace.LadderName[LadderName] == "Ladder6")
        {
            AnimationOfLadder("Ladder6", LadderName, Dice);
        }
        else if (GameProcess.instace.LadderName[LadderName] == "Ladder7")
        {
            AnimationOfLadder("Ladder7", LadderName, Dice);
        }
        else if (GameProcess.instace.LadderName[LadderName] == "Ladder8")
        {
            AnimationOfLadder("Ladder8", LadderName, Dice);
        }
        else if (GameProcess.instace.LadderName[LadderName] == "Ladder9")
        {
            AnimationOfLadder("Ladder9", LadderName, Dice);
        }
        else if (GameProcess.instace.LadderName[LadderName] == "Ladder10")
        {
            AnimationOfLadder("Ladder10", LadderName, Dice);
        }
    }    
    //after Ladder 
    void SetPositionOfDiceAfterLadder(Hashtable value)
    {
        // Climb callback: snaps the pin to the ladder head's waypoint and reruns the layout for
        // the active mode, in the same way as the snake callback.
        GameObject Dice = (GameObject)value["value2"];
        var LadderName = (int)value["value1"];
        Dice.GetComponent<RectTransform>().anchoredPosition3D = GameBoardPoints.instace.waypoints[GameProcess.instace.LadderHead[LadderName] - 1];
        
        if (!FourPlayer)
        {
            if (ThreePlayer)
            {
                CheckScaleForMultiPlayer();
            }
            else
            {
                CheckForScaleUpdate(GameProcess.instace.LadderHead[LadderName] - 1);
            }
        }
        else
        {
            CheckScaleForMultiPlayer();
        }
    }


    /// <summary>
    /// Reads the named ladder's path from LadderPanel and hands it to DiceGoesUp.
    /// </summary>
    void AnimationOfLadder(string Name, int LadderName, GameObject Dice)
    {
        List<Vector3> Path = LadderPanel.transform.Find(Name).GetComponent<iTweenPath>().nodes;
        StartCoroutine(DiceGoesUp(Path, LadderName, Dice));
    }

    /// <summary>
    /// Plays the coin sound and starts a one-second linear climb. When it completes, it calls
    /// SetPositionOfDiceAfterLadder with the ladder index and the pin.
    /// </summary>
    IEnumerator DiceGoesUp(List<Vector3> Path, int LadderName, GameObject Dice)
    {
        SoundsManager.instance.PlayCoinCollectionSound();
        Hashtable Value = new Hashtable();
        Value.Add("value1", LadderName);
        Value.Add("value2", Dice);
        iTween.MoveTo(Dice, iTween.Hash("path", Path.ToArray(), "easetype", iTween.EaseType.linear, "time", 1f, "oncomplete", "SetPositionOfDiceAfterLadder", "oncompletetarget", this.gameObject, "oncompleteparams", Value));
        yield return new WaitForSeconds(0.12f);
    }
    #endregion



    #region MultiplayerScenario
    /// <summary>
    /// Seat 1's roll for three- and four-player games, guarded by its turn flag, IsMoving and
    /// IsComplete. The other seats' roll methods differ only in the seat fields and the die index.
    /// </summary>
    public void GenerateMultiPlayerNo1()
    {
        if (MultiPlayer1 && !IsMoving && !IsComplete)
        {
            IsMoving = true;
            MultiPlayer1Count = Random.Range(1, 7);
            StartCoroutine(PlayDiceAnim1(0, MultiPlayer1Count));
            StartCoroutine(MultiPlayer1Move());
        }
    }

    /// <summary>
    /// Seat 1's booking step, with the same 100 limit and win test as the two-player game. From
    /// index 97, a 2 wins (98 + 2 = 100) and a 3 is refused.
    /// </summary>
    IEnumerator MultiPlayer1Move()
    {
        yield return new WaitForSeconds(1f);
        if (Multi1Position + MultiPlayer1Count < 100)
        {
            MultiPlayer1LastStatus = Multi1Position;
            Multi1Position = Multi1Position + MultiPlayer1Count;
            // win Condition Check
            if (((MultiPlayer1LastStatus + 1) + MultiPlayer1Count) == 100)
            {
                StartCoroutine(FourPlayerMoveDiceOneByOne(MultiPlayer1Count, true));
            }
            else
            {
                IsComplete = false;
                StartCoroutine(FourPlayerMoveDiceOneByOne(MultiPlayer1Count));
            }
        }
        else
        {
            CreateInsufficient();
            // A refused roll passes the turn to seat 2 in both modes; IsMoving is cleared only
            // inside these two mode branches.
            if (FourPlayer)
            {
                HelpIndicator.instace.ShowHelp("Player2");
                MultiPlayer1 = false;
                MultiPlayer2 = true;
                MultiPlayer3 = false;
                MultiPlayer4 = false;
                IsMoving = false;
            }
            else if (ThreePlayer)
            {
                HelpIndicator.instace.ShowHelp("Player2");
                MultiPlayer1 = false;
                MultiPlayer2 = true;
                MultiPlayer3 = false;
                IsMoving = false;
            }
        }
    }

    public void GenerateMultiPlayerNo2()
    {
        if (MultiPlayer2 && !IsMoving && !IsComplete)
        {
            IsMoving = true;
            MultiPlayer2Count = Random.Range(1, 7);
            StartCoroutine(PlayDiceAnim1(1, MultiPlayer2Count));
            StartCoroutine(MultiPlayer2Move());
        }
    }

    /// <summary>
    /// Seat 2's booking step; a refused roll goes to seat 3 in either mode.
    /// </summary>
    IEnumerator MultiPlayer2Move()
    {
        yield return new WaitForSeconds(1f);
        if (Multi2Position + MultiPlayer2Count < 100)
        {
            MultiPlayer2LastStatus = Multi2Position;
            Multi2Position = Multi2Position + MultiPlayer2Count;
            // win Condition Check
            if (((MultiPlayer2LastStatus + 1) + MultiPlayer2Count) == 100)
            {
                StartCoroutine(FourPlayerMoveDiceOneByOne(MultiPlayer2Count, true));
            }
            else
            {
                IsComplete = false;
                StartCoroutine(FourPlayerMoveDiceOneByOne(MultiPlayer2Count));
            }
        }
        else
        {
            CreateInsufficient();
            if (FourPlayer)
            {
                HelpIndicator.instace.ShowHelp("Player3");
                MultiPlayer1 = false;
                MultiPlayer2 = false;
                MultiPlayer3 = true;
                MultiPlayer4 = false;
                IsMoving = false;
            }
            else if (ThreePlayer)
            {
                HelpIndicator.instace.ShowHelp("Player3");
                MultiPlayer1 = false;
                MultiPlayer2 = false;
                MultiPlayer3 = true;
                IsMoving = false;
            }
        }
    }

    public void GenerateMultiPlayerNo3()
    {
        if (MultiPlayer3 && !IsMoving && !IsComplete)
        {
            IsMoving = true;
            MultiPlayer3Count = Random.Range(1, 7);
            StartCoroutine(PlayDiceAnim1(2, MultiPlayer3Count));
            StartCoroutine(MultiPlayer3Move());
        }
    }

    /// <summary>
    /// Seat 3's booking step. A refused roll goes to seat 4 in four-player games and back to seat 1
    /// in three-player games.
    /// </summary>
    IEnumerator MultiPlayer3Move()
    {
        yield return new WaitForSeconds(1f);
        if (Multi3Position + MultiPlayer3Count < 100)
        {
            MultiPlayer3LastStatus = Multi3Position;
            Multi3Position = Multi3Position + MultiPlayer3Count;
            // win Condition Check
            if (((MultiPlayer3LastStatus + 1) + MultiPlayer3Count) == 100)
            {
                StartCoroutine(FourPlayerMoveDiceOneByOne(MultiPlayer3Count, true));
            }
            else
            {
                IsComplete = false;
                StartCoroutine(FourPlayerMoveDiceOneByOne(MultiPlayer3Count));
            }
        }
        else
        {
            CreateInsufficient();
            if (FourPlayer)
            {
                HelpIndicator.instace.ShowHelp("Player4");
                MultiPlayer1 = false;
                MultiPlayer2 = false;
                MultiPlayer3 = false;
                MultiPlayer4 = true;
                IsMoving = false;
            }
            else if (ThreePlayer)
            {
                HelpIndicator.instace.ShowHelp("Player1");
                MultiPlayer1 = true;
                MultiPlayer2 = false;
                MultiPlayer3 = false;
                IsMoving = false;
            }
        }
    }

    public void GenerateMultiPlayerNo4()
    {
        if (MultiPlayer4 && !IsMoving && !IsComplete)
        {
            IsMoving = true;
            MultiPlayer4Count = Random.Range(1, 7);
            StartCoroutine(PlayDiceAnim1(3, MultiPlayer4Count));
            StartCoroutine(MultiPlayer4Move());
        }
    }

    /// <summary>
    /// Seat 4's booking step; a refused roll always returns to seat 1.
    /// </summary>
    IEnumerator MultiPlayer4Move()
    {
        yield return new WaitForSeconds(1f);
        if (Multi4Position + MultiPlayer4Count < 100)
        {
            MultiPlayer4LastStatus = Multi4Position;
            Multi4Position = Multi4Position + MultiPlayer4Count;
            // win Condition Check
            if (((MultiPlayer4LastStatus + 1) + MultiPlayer4Count) == 100)
            {
                StartCoroutine(FourPlayerMoveDiceOneByOne(MultiPlayer4Count, true));
            }
            else
            {
                IsComplete = false;
                StartCoroutine(FourPlayerMoveDiceOneByOne(MultiPlayer4Count));
            }
        }
        else
        {
            CreateInsufficient();
            HelpIndicator.instace.ShowHelp("Player1");
            MultiPlayer1 = true;
            MultiPlayer2 = false;
            MultiPlayer3 = false;
            MultiPlayer4 = false;
            IsMoving = false;
        }
    }


    /// <summary>
    /// Seat number of the current mover, taken from the first set flag. It returns 4 whenever seats
    /// 1 to 3 are all unset.
    /// </summary>
    int FindPlayer()
    {
        if (MultiPlayer1)
        {
            return 1;
        }
        else if (MultiPlayer2)
        {
            return 2;
        }
        else if (MultiPlayer3)
        {
            return 3;
        }
        else
        {
            return 4;
        }
    }



    /// <summary>
    /// Looks at the square the mover is leaving; Skip is the mover's seat number. If exactly one
    /// other seat sits on LastPos, that pin goes back to full size and loses its shared-square
    /// offset. The pin chosen is the lowest-numbered seat whose position equals LastPos, as found
    /// by FindIndex. The mover's position has already been advanced by then, so it does not match.
    /// </summary>
    void FindOnePlayerSamePosition(int LastPos, int Skip)
    {

        List<int> Player = new List<int>()
        {
           Multi1Position,
           Multi2Position,
           Multi3Position,
           Multi4Position,
        };
        // Keeps seat 4 at -1 in three-player games.
        if(ThreePlayer)
            Multi4Position = -1;
        int count = 0;
        for (int i = 0; i < Player.Count; i++)
        {
            // Skip - 1 turns the one-based seat number into a list index, so the mover is not
            // counted.
            if (i != Skip - 1)
            {
                if (LastPos == Player[i])
                {
                    count++;
                }
            }
        }
        // With two or more others still on the square, they stay shrunk because they still share
        // it.
        if (count == 1)
        {
            if ((Player.FindIndex(x => x == LastPos) + 1) == 1)
            {
                LeanTween.move(Pin1.GetComponent<RectTransform>(), Pin1.GetComponent<RectTransform>().localPosition + new Vector3(15, -5, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Pin1.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeInOutBack);
            }
            else if ((Player.FindIndex(x => x == LastPos) + 1) == 2)
            {
                LeanTween.move(Pin2.GetComponent<RectTransform>(), Pin2.GetComponent<RectTransform>().localPosition + new Vector3(-15, -5, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Pin2.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeInOutBack);

            }
            else if ((Player.FindIndex(x => x == LastPos) + 1) == 3)
            {
                LeanTween.move(Pin3.GetComponent<RectTransform>(), Pin3.GetComponent<RectTransform>().localPosition + new Vector3(15, 25, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Pin3.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeInOutBack);
            }
            else if ((Player.FindIndex(x => x == LastPos) + 1) == 4)
            {
                LeanTween.move(Pin4.GetComponent<RectTransform>(), Pin4.GetComponent<RectTransform>().localPosition + new Vector3(-15, 25, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Pin4.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeInOutBack);
            }

        }

    }

    /// <summary>
    /// Passes the seat number through unchanged; any value other than 1 to 4 does nothing.
    /// </summary>
    void CheckAnotherPlayerToScaleDown(int LastPos, int Player)
    {
        if (Player == 1)
        {
            FindOnePlayerSamePosition(LastPos, 1);
        }
        else if (Player == 2)
        {
            FindOnePlayerSamePosition(LastPos, 2);

        }
        else if (Player == 3)
        {
            FindOnePlayerSamePosition(LastPos, 3);

        }
        else if (Player == 4)
        {
            FindOnePlayerSamePosition(LastPos, 4);
        }
    }
    /// <summary>
    /// Before a multiplayer pin steps away, this frees its old square. The one remaining pin there,
    /// if any, is restored, and the mover itself returns to full size, with its offset reversed, if
    /// it was at 0.8. Unity's Vector3 equality tolerates tiny float error, so a pin at the end of
    /// its 0.8 tween matches.
    /// </summary>
    void SetPositionOfPlayer(int PlayerIndex)
    {
        if (PlayerIndex == 1)
        {
            // The LastStatus field already holds the square being left, set by the booking step.
            CheckAnotherPlayerToScaleDown(MultiPlayer1LastStatus, 1);
            if (Pin1.GetComponent<RectTransform>().localScale == new Vector3(0.8f, 0.8f, 0.8f))
            {
                LeanTween.move(Pin1.GetComponent<RectTransform>(), Pin1.GetComponent<RectTransform>().localPosition + new Vector3(15, -5, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Pin1.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeInOutBack);
            }
        }
        else if (PlayerIndex == 2)
        {
            CheckAnotherPlayerToScaleDown(MultiPlayer2LastStatus, 2);

            if (Pin2.GetComponent<RectTransform>().localScale == new Vector3(0.8f, 0.8f, 0.8f))
            {
                LeanTween.move(Pin2.GetComponent<RectTransform>(), Pin2.GetComponent<RectTransform>().localPosition + new Vector3(-15, -5, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Pin2.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeInOutBack);
            }
        }
        else if (PlayerIndex == 3)
        {
            CheckAnotherPlayerToScaleDown(MultiPlayer3LastStatus, 3);

            if (Pin3.GetComponent<RectTransform>().localScale == new Vector3(0.8f, 0.8f, 0.8f))
            {
                LeanTween.move(Pin3.GetComponent<RectTransform>(), Pin3.GetComponent<RectTransform>().localPosition + new Vector3(15, 25, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Pin3.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeInOutBack);
            }
        }
        else if (PlayerIndex == 4)
        {
            CheckAnotherPlayerToScaleDown(MultiPlayer4LastStatus, 4);

            if (Pin4.GetComponent<RectTransform>().localScale == new Vector3(0.8f, 0.8f, 0.8f))
            {
                LeanTween.move(Pin4.GetComponent<RectTransform>(), Pin4.GetComponent<RectTransform>().localPosition + new Vector3(-15, 25, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Pin4.GetComponent<RectTransform>(), new Vector3(1, 1, 1), 0.2f).setEase(LeanTweenType.easeInOutBack);
            }
        }
    }
    /// <summary>
    /// Multiplayer stepping coroutine. It frees the old square, hops the current seat's pin along
    /// count + 1 waypoints, handles a win, checks snakes and ladders, advances the turn and then
    /// runs the layout. IsMoving is not cleared here; ScaleManagment clears it, either at the end
    /// of this method or from a snake or ladder tween callback.
    /// </summary>
    IEnumerator FourPlayerMoveDiceOneByOne(int count, bool Flag = false)
    {
        GameObject Dice = null;
        // The seat is read from the turn flags, which keep naming the mover until the turn change
        // below.
        int PlayerIndex = FindPlayer();

        SetPositionOfPlayer(PlayerIndex);

        if (MultiPlayer1)
        {
            Dice = Pin1;
            MultiPlayerLastStatus = MultiPlayer1LastStatus;
        }
        else if (MultiPlayer2)
        {
            Dice = Pin2;
            MultiPlayerLastStatus = MultiPlayer2LastStatus;
        }
        else if (MultiPlayer3)
        {
            Dice = Pin3;
            MultiPlayerLastStatus = MultiPlayer3LastStatus;
        }
        else if (MultiPlayer4)
        {
            Dice = Pin4;
            MultiPlayerLastStatus = MultiPlayer4LastStatus;
        }
        // Same hop pattern as the two-player loop. From index 20 with a roll of 2, the pin hops on
        // 20, 21 and 22, with step sounds on the first two.
        for (int i = MultiPlayerLastStatus; i <= MultiPlayerLastStatus + count; i++)
        {
            if (i < 100)
            {
                LeanTween.move(Dice.GetComponent<RectTransform>(), GameBoardPoints.instace.waypoints[i] + new Vector3(0, 5, 0), 0.1f).setEase(LeanTweenType.easeInOutBack);
                LeanTween.scale(Dice.GetComponent<RectTransform>(), new Vector3(1.1f, 1.1f, 1.1f), 0.1f).setEase(LeanTweenType.easeInOutBack);
                yield return new WaitForSeconds(0.12f);

                JumpUp(Dice);
                //Sound
                if (i < MultiPlayerLastStatus + count)
                {
                    SoundsManager.instance.PlayPlayerStepSound();
                }
                yield return new WaitForSeconds(0.12f);
            }

        }

        JumpUp(Dice, 1);
        if (Flag)
        {
            SoundsManager.instance.ReachDestinationSound();
            yield return new WaitForSeconds(0.3f);
            IsComplete = true;
            Destroy(SnakePanel);
            Destroy(LadderPanel);
            // The finishing order comes from the positions: AddToScoreBoard1 ranks three seats and
            // AddToScoreBoard2 ranks four.
            if (ThreePlayer)
            {
                AddToScoreBoard1();
            }
            else if (FourPlayer)
            {
                AddToScoreBoard2();
            }

            ScoreManager.instace.WinningScreen();
        }
        // Both checks are plain calls that return at once. They must run before the turn flags
        // change, because they choose which position field to write from the current MultiPlayer
        // flag.
        CheckSnakeHeadFoundInMultiPlayer(MultiPlayerLastStatus + count + 1, Dice);
        CheckLadderTailFoundInMultiPlayer(MultiPlayerLastStatus + count + 1, Dice);

        // The turn order is 1, 2, 3, 4 in four-player games and 1, 2, 3 in three-player games.
        // prevTurn keeps the seat that just moved for the layout pass.
        if (MultiPlayer1)
        {
            HelpIndicator.instace.ShowHelp("Player2");
            prevTurn = 1;
            MultiPlayer1 = false;
            MultiPlayer2 = true;
            MultiPlayer3 = false;
            MultiPlayer4 = false;
        }
        else if (MultiPlayer2)
        {
            HelpIndicator.instace.ShowHelp("Player3");
            prevTurn = 2;
            MultiPlayer1 = false;
            MultiPlayer2 = false;
            MultiPlayer3 = true;
            MultiPlayer4 = false;
        }
        else if (MultiPlayer3)
        {
            if (FourPlayer)
            {
                HelpIndicator.instace.ShowHelp("Player4");
                prevTurn = 3;
                MultiPlayer1 = false;
                MultiPlayer2 = false;
                MultiPlayer3 = false;
                MultiPlayer4 = true;
            }
            else if (ThreePlayer)
            {
                HelpIndicator.instace.ShowHelp("Player1");
                prevTurn = 3;
                MultiPlayer1 = true;
                MultiPlayer2 = false;
                MultiPlayer3 = false;
                MultiPlayer4 = false;
            }
        }
        else if (MultiPlayer4)
        {
            HelpIndicator.instace.ShowHelp("Player1");
            prevTurn = 4;
            MultiPlayer1 = true;
            MultiPlayer2 = false;
            MultiPlayer3 = false;
            MultiPlayer4 = false;

        }
        // After a snake or ladder, the layout is left to the tween callback; the flag is reset for
        // the next move either way.
        if (!IsPositionCheck)
        {
            CheckScaleForMultiPlayer();
        }
        IsPositionCheck = false;
    }

    void CheckScaleForMultiPlayer()
    {

        IsToScaleDownMultiPlayer();

    }


    /// <summary>
    /// Collects into this.Player every seat, the mover included, whose position equals that of seat
    /// prevTurn, then calls ScaleManagment. For example, seats at 12, 30, 12 and 5 with prevTurn 1
    /// give this.Player = [1, 3].
    /// </summary>
    void IsToScaleDownMultiPlayer()
    {
        // A -1 never equals a waypoint index, so seat 4 is never counted in three-player games.
        if(ThreePlayer)
            Multi4Position = -1;
        List<int> Player = new List<int>()
        {
           Multi1Position,
           Multi2Position,
           Multi3Position,
           Multi4Position,
        };
        // A fresh list is made on each call, so seats from an earlier pass do not carry over. If
        // prevTurn is outside 1 to 4, nothing is collected and ScaleManagment is not called.
        this.Player = new List<int>();
        int count = 0;
        if (prevTurn == 1)
        {
            for (int i = 0; i < Player.Count; i++)
            {
                if (Player[i] == Multi1Position)
                {
                    count++;
                    this.Player.Add(i + 1);
                }
            }
            ScaleManagment();
        }
        else if (prevTurn == 2)
        {
            for (int i = 0; i < Player.Count; i++)
            {
                if (Player[i] == Multi2Position)
                {
                    count++;
                    this.Player.Add(i + 1);
                }
            }
            ScaleManagment();
        }
        else if (prevTurn == 3)
        {
            for (int i = 0; i < Player.Count; i++)
            {
                if (Player[i] == Multi3Position)
                {
                    count++;
                    this.Player.Add(i + 1);
                }
            }
            ScaleManagment();
        }
        else if (prevTurn == 4)
        {
            for (int i = 0; i < Player.Count; i++)
            {
                if (Player[i] == Multi4Position)
                {
                    count++;
                    this.Player.Add(i + 1);
                }
            }
            ScaleManagment();
        }
    }
    /// <summary>
    /// When two or more seats share the square, each pin still at full size shrinks to 0.8 and
    /// shifts to its corner: seat 1 by (-15, +5), seat 2 by (+15, +5), seat 3 by (-15, -25) and
    /// seat 4 by (+15, -25). Pins already at 0.8 are left alone, so a repeat pass does not shift
    /// them twice. The method always ends by clearing IsMoving.
    /// </summary>
    void ScaleManagment()
    {
        if (this.Player.Count > 1)
        {
            for (int i = 0; i < this.Player.Count; i++)
            {
                if (this.Player[i] == 1)
                {
                    if (Pin1.GetComponent<RectTransform>().localScale == new Vector3(1, 1, 1))
                    {
                        LeanTween.move(Pin1.GetComponent<RectTransform>(), Pin1.GetComponent<RectTransform>().localPosition + new Vector3(-15, 5, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                        LeanTween.scale(Pin1.GetComponent<RectTransform>(), new Vector3(0.8f, 0.8f, 0.8f), 0.3f).setEase(LeanTweenType.easeInOutBack);
                    }
                }
                else if (this.Player[i] == 2)
                {
                    if (Pin2.GetComponent<RectTransform>().localScale == new Vector3(1, 1, 1))
                    {
                        LeanTween.move(Pin2.GetComponent<RectTransform>(), Pin2.GetComponent<RectTransform>().localPosition + new Vector3(15, 5, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                        LeanTween.scale(Pin2.GetComponent<RectTransform>(), new Vector3(0.8f, 0.8f, 0.8f), 0.3f).setEase(LeanTweenType.easeInOutBack);
                    }

                }
                else if (this.Player[i] == 3)
                {
                    if (Pin3.GetComponent<RectTransform>().localScale == new Vector3(1, 1, 1))
                    {
                        LeanTween.move(Pin3.GetComponent<RectTransform>(), Pin3.GetComponent<RectTransform>().localPosition + new Vector3(-15, -25, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                        LeanTween.scale(Pin3.GetComponent<RectTransform>(), new Vector3(0.8f, 0.8f, 0.8f), 0.3f).setEase(LeanTweenType.easeInOutBack);
                    }
                }
                else if (this.Player[i] == 4)
                {
                    if (Pin4.GetComponent<RectTransform>().localScale == new Vector3(1, 1, 1))
                    {
                        LeanTween.move(Pin4.GetComponent<RectTransform>(), Pin4.GetComponent<RectTransform>().localPosition + new Vector3(15, -25, 0), 0.2f).setEase(LeanTweenType.easeInOutBack);
                        LeanTween.scale(Pin4.GetComponent<RectTransform>(), new Vector3(0.8f, 0.8f, 0.8f), 0.3f).setEase(LeanTweenType.easeInOutBack);
                    }
                }
            }

        }
        IsMoving = false;
    }
    /// <summary>
    /// Multiplayer snake check, with the same popup, input lock and slide as the two-player
    /// version. It also sets IsPositionCheck so the caller skips its layout, and writes the tail
    /// index into the current seat's position. It then checks the new square + 1 for a ladder. None
    /// of this waits for the slide.
    /// </summary>
    void CheckSnakeHeadFoundInMultiPlayer(int LastPos, GameObject Dice)
    {
        bool IsPresent = GameProcess.instace.SnakeHead.Contains(LastPos);
        if (IsPresent)
        {
            CreateMotivation();
            SetRandomText("Snake");
            Motivation.transform.SetParent(this.transform);
            Motivation.GetComponent<Animator>().SetTrigger("POPINOUT");
            InputController.instace.DisableInput(1.0f);
            IsPositionCheck = true;
            int value = GameProcess.instace.SnakeHead.IndexOf(LastPos);
            SetAnimationOfSnake(value, Dice);
            var NewPosition = GameBoardPoints.instace.waypoints.IndexOf(GameBoardPoints.instace.waypoints[GameProcess.instace.SnakeTail[value] - 1]);
            if (MultiPlayer1)
            {
                Multi1Position = NewPosition;

            }
            else if (MultiPlayer2)
            {
                Multi2Position = NewPosition;

            }
            else if (MultiPlayer3)
            {
                Multi3Position = NewPosition;

            }
            else if (MultiPlayer4)
            {
                Multi4Position = NewPosition;

            }
            //Check Snake Ladder Again
            if (MultiPlayer1)
            {
                // Index + 1 is the tail's square number in GameProcess's one-based lists.
                CheckLadderTailFoundInMultiPlayer(Multi1Position + 1,Dice);

            }
            else if (MultiPlayer2)
            {
                CheckLadderTailFoundInMultiPlayer(Multi2Position + 1,Dice);

            }
            else if (MultiPlayer3)
            {
                CheckLadderTailFoundInMultiPlayer(Multi3Position + 1,Dice);

            }
            else if (MultiPlayer4)
            {
                CheckLadderTailFoundInMultiPlayer(Multi4Position + 1,Dice);

            }
        }
    }


    /// <summary>
    /// Multiplayer ladder check. Like the two-player one, it calls itself for the new square + 1 to
    /// follow chained ladders, and it stops at the first square without a ladder tail. It also sets
    /// IsPositionCheck so the layout waits for the climb callback.
    /// </summary>
    void CheckLadderTailFoundInMultiPlayer(int LastPos, GameObject Dice)
    {
        bool IsPresent = GameProcess.instace.LadderTail.Contains(LastPos);
        if (IsPresent)
        {
            CreateMotivation();
            SetRandomText("Ladder");
            Motivation.transform.SetParent(this.transform);
            Motivation.GetComponent<Animator>().SetTrigger("POPINOUT");
            InputController.instace.DisableInput(1.0f);
            IsPositionCheck = true;

            int value = GameProcess.instace.LadderTail.IndexOf(LastPos);
            SetAnimationOfLadder(value, Dice);
            var NewPosition = GameBoardPoints.instace.waypoints.IndexOf(GameBoardPoints.instace.waypoints[GameProcess.instace.LadderHead[value] - 1]);
            if (MultiPlayer1)
            {
                Multi1Position = NewPosition;

            }
            else if (MultiPlayer2)
            {
                Multi2Position = NewPosition;

            }
            else if (MultiPlayer3)
            {
                Multi3Position = NewPosition;

            }
            else if (MultiPlayer4)
            {
                Multi4Position = NewPosition;

            }
            //Check Snake Ladder Again
            if (MultiPlayer1)
            {
                CheckLadderTailFoundInMultiPlayer(Multi1Position + 1,Dice);

            }
            else if (MultiPlayer2)
            {
                CheckLadderTailFoundInMultiPlayer(Multi2Position + 1,Dice);

            }
            else if (MultiPlayer3)
            {
                CheckLadderTailFoundInMultiPlayer(Multi3Position + 1,Dice);

            }
            else if (MultiPlayer4)
            {
                CheckLadderTailFoundInMultiPlayer(Multi4Position + 1,Dice);

            }
        }
    }

    #endregion
    /// <summary>
    /// Plays the throw sound and flips dice[playerIndex] through its animation frames at 0.05 s
    /// each, then shows face diceIndex - 1. A roll of 4 ends on element 3 of diceSprite1 or
    /// diceSprite2. Only player indices 0 and 1 are handled.
    /// </summary>
    IEnumerator PlayDiceAnim(int playerIndex, int diceIndex)
    {
        SoundsManager.instance.PlayDiceThrowSounds();
        if (playerIndex == 0)
        {
            for (int i = 0; i < diceAnimSprites1.Count; i++)
            {
                dice[playerIndex].sprite = diceAnimSprites1[i];
                yield return new WaitForSeconds(0.05f);
            }
            dice[playerIndex].sprite = diceSprite1[diceIndex - 1];
        }
        else if (playerIndex == 1)
        {
            for (int i = 0; i < diceAnimSprites2.Count; i++)
            {
                dice[playerIndex].sprite = diceAnimSprites2[i];
                yield return new WaitForSeconds(0.05f);
            }
            dice[playerIndex].sprite = diceSprite2[diceIndex - 1];
        }
    }

    /// <summary>
    /// Four-seat version that writes to FourPlayerDice. Seat index 0 to 3 picks both the frame list
    /// and the face list, and the final face is again the roll minus one.
    /// </summary>
    IEnumerator PlayDiceAnim1(int playerIndex, int diceIndex)
    {
        SoundsManager.instance.PlayDiceThrowSounds();
        if (playerIndex == 0)
        {
            for (int i = 0; i < diceAnimSprites1.Count; i++)
            {
                FourPlayerDice[playerIndex].sprite = diceAnimSprites1[i];
                yield return new WaitForSeconds(0.05f);
            }
            FourPlayerDice[playerIndex].sprite = diceSprite1[diceIndex - 1];
        }
        else if (playerIndex == 1)
        {
            for (int i = 0; i < diceAnimSprites2.Count; i++)
            {
                FourPlayerDice[playerIndex].sprite = diceAnimSprites2[i];
                yield return new WaitForSeconds(0.05f);
            }
            FourPlayerDice[playerIndex].sprite = diceSprite2[diceIndex - 1];
        }
        else if (playerIndex == 2)
        {
            for (int i = 0; i < diceAnimSprites3.Count; i++)
            {
                FourPlayerDice[playerIndex].sprite = diceAnimSprites3[i];
                yield return new WaitForSeconds(0.05f);
            }
            FourPlayerDice[playerIndex].sprite = diceSprite3[diceIndex - 1];
        }
        else if (playerIndex == 3)
        {
            for (int i = 0; i < diceAnimSprites4.Count; i++)
            {
                FourPlayerDice[playerIndex].sprite = diceAnimSprites4[i];
                yield return new WaitForSeconds(0.05f);
            }
            FourPlayerDice[playerIndex].sprite = diceSprite4[diceIndex - 1];
        }
    }

    /// <summary>
    /// Ranks three seats by position into PlayerNameArray slots 0 to 2, highest position first.
    /// Positions are sorted ascending while PlayerNo counts down from 3, so the smallest position
    /// lands in slot 2. The local flags, two of which hide fields of the same name, stop a name
    /// being written twice on ties. With seats at 20, 99 and 20, the sorted list 20, 20, 99 puts
    /// seat 1 in slot 2, seat 3 in slot 1 and seat 2 in slot 0.
    /// </summary>
    void AddToScoreBoard1()
    {
        bool Player1 = false;
        bool Player2 = false;
        bool Player3 = false;
        List<int> numbers = new List<int>()
        {
           Multi1Position,
           Multi2Position,
           Multi3Position,
        };
        // Ascending sort; duplicate positions stay as separate entries, one per seat.
        numbers.Sort();
        int PlayerNo = 3;
        foreach (int q in numbers)
        {
            PlayerNo--;
            if (q == Multi1Position && !Player1)
            {
                Player1 = true;
                ScoreManager.instace.PlayerNameArray[PlayerNo] = MainScreen.instace.FourPlayer.transform.Find("Dices/Player1").gameObject.GetComponent<Text>().text;

            }
            else if (q == Multi2Position && !Player2)
            {
                Player2 = true;
                ScoreManager.instace.PlayerNameArray[PlayerNo] = MainScreen.instace.FourPlayer.transform.Find("Dices/Player2").gameObject.GetComponent<Text>().text;
            }
            else if (q == Multi3Position && !Player3)
            {
                Player3 = true;
                ScoreManager.instace.PlayerNameArray[PlayerNo] = MainScreen.instace.FourPlayer.transform.Find("Dices/Player3").gameObject.GetComponent<Text>().text;
            }
        }


    }

    /// <summary>
    /// Four-seat ranking done the same way, with PlayerNo starting at 4 so that slots 3 down to 0
    /// are filled.
    /// </summary>
    void AddToScoreBoard2()
    {
        bool Player1 = false;
        bool Player2 = false;
        bool Player3 = false;
        bool Player4 = false;
        List<int> numbers = new List<int>()
        {
           Multi1Position,
           Multi2Position,
           Multi3Position,
           Multi4Position,
        };
        numbers.Sort();
        int PlayerNo = 4;
        foreach (int q in numbers)
        {
            PlayerNo--;
            if (q == Multi1Position && !Player1)
            {
                Player1 = true;
                ScoreManager.instace.PlayerNameArray[PlayerNo] = MainScreen.instace.FourPlayer.transform.Find("Dices/Player1").gameObject.GetComponent<Text>().text;

            }
            else if (q == Multi2Position && !Player2)
            {
                Player2 = true;
                ScoreManager.instace.PlayerNameArray[PlayerNo] = MainScreen.instace.FourPlayer.transform.Find("Dices/Player2").gameObject.GetComponent<Text>().text;
            }
            else if (q == Multi3Position && !Player3)
            {
                Player3 = true;
                ScoreManager.instace.PlayerNameArray[PlayerNo] = MainScreen.instace.FourPlayer.transform.Find("Dices/Player3").gameObject.GetComponent<Text>().text;
            }
            else if (q == Multi4Position && !Player4)
            {
                Player4 = true;
                ScoreManager.instace.PlayerNameArray[PlayerNo] = MainScreen.instace.FourPlayer.transform.Find("Dices/Player4").gameObject.GetComponent<Text>().text;
            }
        }
    }

    /// <summary>
    /// Back button: plays the click sound and leaves through MainScreen's close handling.
    /// </summary>
    public void BackBtnPress()
    {
        SoundsManager.instance.PlayUIButtonClickSound();
        MainScreen.instace.OnCloseHandling();
    }


}
