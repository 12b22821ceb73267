/*
 * Runs the HUD, dialogs and round flow of the Home and GamePlay scenes, branching on the loaded
 * scene's name. In GamePlay, FixedUpdate first counts down a short start timer, then ticks the
 * round timer and checks the player's heart and LevelManager each step to end the round in a fail
 * or a win, with the static GameManager.IsPause gating it all. Dialogs are children found by name
 * under "Canvas" or "EasyTouchControlsCanvas" and shown or hidden by button handlers. Item stock,
 * lives, diamonds and level sit in UserEmpty's static fields, which this class changes and saves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{
    /// <summary>
    /// Found in Start only in the GamePlay scene; UseItems reads its Items array, so UseItems needs
    /// that scene.
    /// </summary>
    private PartManager _partManager;
    private GameManager _gameManager;
    private LevelManager _levelManager;

    private Text _respawnText;
    private Text _timeText;     //Biến Text đếm thời gian
    public bool IsUseHammer;    //Kiểm tra sử dụng kiếm búa hay chưa
    public bool IsUseSword;     //Kiểm tra sử dụng kiếm hay chưa
    public bool IsUseDSword;     //Kiểm tra sử dụng song đoản hay chưa
    public bool IsUseShield;     //Kiểm tra sử dụng khiên hay chưa
    public bool isClocked;     //Kiểm tra sử dụng đồng hồ hay chưa
    public Text _heartPlayer;    //Biến Text chỉ số máu
    /// <summary>
    /// Shows the whole seconds left in the start countdown; FixedUpdate hides it once the countdown
    /// reaches zero.
    /// </summary>
    public Text CountText;
    /// <summary>
    /// Fail dialog shown when the round timer runs out; buyItemShop also checks whether it is
    /// active to decide whether a bought life is spent at once on a replay.
    /// </summary>
    public GameObject DiaFail;
    /// <summary>
    /// Seconds left in the start countdown; it runs only while GameManager.isStart is set and is
    /// clamped to zero when it ends.
    /// </summary>
    private float _countTimer = 3;
    public float TimeCount = 200; //Thiết lập thời gian
    /// <summary>
    /// Item buttons by index, matched in OnEnable to stock: 0 to mHammer, 1 to mKiem, 2 to
    /// mSongDoan, 3 to mGiapSat, 4 to mClocked; UseItems relies on the same order and on there
    /// being five of them.
    /// </summary>
    public GameObject[] Items;

    /// <summary>
    /// Shown or hidden at random in Start, roughly half the time.
    /// </summary>
    public GameObject More_New;

    public GameObject PauseMenu;
    /// <summary>
    /// Shows the player's level when assigned; left alone when null.
    /// </summary>
    public Text txt_level;
    void Start()
    {
        if (Application.loadedLevelName == "GamePlay")
        {
            // The round length comes from UtilsGame and replaces the Inspector value of TimeCount.
            TimeCount = UtilsGame.initTimer();
            _gameManager = FindObjectOfType<GameManager>();
            _levelManager = FindObjectOfType<LevelManager>();
            // The scene needs an active object named "heartUser" with a Text, or this line throws.
            _heartPlayer = GameObject.Find("heartUser").GetComponent<Text>();
            // An Inspector value is kept; the "Time" object is looked up only when none is set.
            if (_timeText == null)
            {
                _timeText = GameObject.Find("Time").GetComponent<Text>();
            }
            // The respawn label is optional, so a missing object is skipped rather than failing.
            if (GameObject.Find("respawnText") != null)
            {
                _respawnText = GameObject.Find("respawnText").GetComponent<Text>();

            }
            _partManager = FindObjectOfType<PartManager>();
            // The per-round weapon and shield flags are cleared and the fail dialog hidden only
            // when the game isn't paused at this point.
            if (!GameManager.IsPause)
            {
                DiaFail.SetActive(false);
                IsUseHammer = false;
                IsUseSword = false;
                IsUseDSword = false;
                IsUseShield = false;
            }
        }
        else if (Application.loadedLevelName == "Home")
        {

            // User data is loaded for the logged-in ID, or for a fixed ID when nobody is logged
            // in.
            if (UserEmpty.isLogin)
            {
                UserEmpty.initDateUser(UserEmpty.ID);
            }
            else
            {
                UserEmpty.initDateUser("00000012");
            }

        }
        //Bật tắt nếu quảng cáo nề mới
        if (More_New != null)
        {
            // Even values show the banner and odd ones hide it, e.g. 4 shows it and 7 hides it.
            int random = UtilsGame.getRandom(1, 10);
            More_New.SetActive(random % 2 == 0);
        }
        //ĐẶt level người chơi
        if (txt_level != null)
        {
            txt_level.text = "Level: " + UserEmpty.level;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Escape toggles the rate dialog: under "Canvas" in Home and under
        // "EasyTouchControlsCanvas" in GamePlay. Transform.Find is used because it also finds
        // inactive children, which GameObject.Find does not.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevelName == "Home")
            {
                // Assumes an active "Canvas" object exists in Home; GameObject.Find returns null
                // otherwise.
                if (GameObject.Find("Canvas").transform.Find("dia_rate") != null)
                {
                    var showRate = GameObject.Find("Canvas").transform.Find("dia_rate").gameObject;
                    if (showRate != null)
                    {
                        if (showRate.activeSelf)
                        {
                            showRate.SetActive(false);
                        }
                        else
                        {
                            showRate.SetActive(true);

                        }
                    }
                }
            }
            else if (Application.loadedLevelName == "GamePlay")
            {
                if (GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_rate") != null)
                {
                    var showRate = GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_rate").gameObject;
                    if (showRate != null)
                    {
                        if (showRate.activeSelf)
                        {
                            showRate.SetActive(false);
                        }
                        else
                        {
                            showRate.SetActive(true);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime returns the fixed step, so both timers drop by one
    /// physics step per call.
    /// </summary>
    void FixedUpdate()
    {
        if (Application.loadedLevelName == "GamePlay")
        {

            // Pre-round countdown: with 3 seconds and a 0.02 step, the label reads 3, then 2, 1
            // and 0 as the value falls, and play starts when it reaches zero.
            if (GameManager.isStart)
            {
                _countTimer -= Time.deltaTime;  //Khởi tạo thời gian hồi chiêu
                CountText.text = "" + Mathf.Round(_countTimer);   //Đặt thời gian bằng hàm Mathf.Round
                // Ending the countdown clears both static flags, which lets the round timer below
                // start ticking on the next step.
                if (_countTimer <= 0)
                {
                    CountText.gameObject.SetActive(false);
                    _countTimer = 0;
                    GameManager.isStart = false;    //Bắt đầu chơi
                    GameManager.IsPause = false;
                }
            }
            // Everything below stops while paused, so the timer, heart label and win or fail
            // checks freeze with dialogs open.
            if (!GameManager.IsPause)
            {
                TimeCount -= Time.deltaTime;
                _timeText.text = " " + Mathf.Round(TimeCount);
                if (TimeCount <= 0)  //Khi thời gian về 0
                {
                    // Clamping and pausing here means a timeout costs exactly one life, as this
                    // block can't run again until something unpauses.
                    TimeCount = 0;
                    UserEmpty.mLife--;
                    DiaFail.SetActive(true);
                    GameManager.IsPause = true;
                }

                _heartPlayer.text = UserEmpty.heartCurrent + "/" + UserEmpty.heartMax;
                // A heart at or below zero ends the round as a loss; showFailurePlay also takes a
                // life.
                if (UserEmpty.heartCurrent <= 0)
                {
                    GameManager.IsPause = true;
                    showFailurePlay();
                }
                else if (_levelManager != null && _levelManager.isEndHeartEnemy())
                {
                    GameManager.IsPause = true;
                    // The cast drops the fraction, e.g. 57.8 seconds left is stored as 57.
                    UserEmpty.timer = (int)TimeCount;
                    showWinnerPlay();
                    _levelManager.resetLevel();
                }
            }
        }
    }

    /// <summary>
    /// Runs when the component is enabled, before Start. In GamePlay it fills the username and
    /// heart labels, resets the heart to full and shows only the item buttons the player has stock
    /// for.
    /// </summary>
    void OnEnable()
    {
        if (Application.loadedLevelName == "GamePlay")
        {
            if (UserEmpty.isLogin)
            {
                // Only a logged-in player gets an avatar, fetched by the GetTexture coroutine.
                var imgAvatar = GameObject.Find("avatar").gameObject.GetComponent<Image>();
                if (imgAvatar != null)
                {
                    StartCoroutine(GetTexture(imgAvatar));
                }
                var txtUsername = GameObject.Find("username").gameObject.GetComponent<Text>();
                if (txtUsername != null)
                {
                    txtUsername.text = "" + UserEmpty.name;
                }
                var txtHeartUser = GameObject.Find("heartUser").gameObject.GetComponent<Text>();
                // Max heart grows by 50 per level, e.g. level 4 gives 1500 + 200 = 1700, and the
                // current heart is refilled to that value.
                UserEmpty.heartMax = 1500 + UserEmpty.level * 50;
                UserEmpty.heartCurrent = UserEmpty.heartMax;
                if (txtHeartUser != null)
                {
                    Debug.Log("UserEmpty.heartCurrent: " + UserEmpty.heartCurrent);
                    txtHeartUser.text = UserEmpty.heartCurrent + "/" + UserEmpty.heartMax;
                }
            }
            else
            {
                var txtUsername = GameObject.Find("username").gameObject.GetComponent<Text>();
                if (txtUsername != null)
                {
                    txtUsername.text = "" + UserEmpty.name;
                }
                var txtHeartUser = GameObject.Find("heartUser").gameObject.GetComponent<Text>();
                // Same heart formula as the logged-in branch, so both kinds of player start a
                // round full.
                UserEmpty.heartMax = 1500 + UserEmpty.level * 50;
                UserEmpty.heartCurrent = UserEmpty.heartMax;
                if (txtHeartUser != null)
                {
                    txtHeartUser.text = UserEmpty.heartCurrent + "/" + UserEmpty.heartMax;
                }
            }
            // Each button is shown only while its stock is above zero, so a player with no hammers
            // sees no hammer button.
            if (UserEmpty.mHammer > 0)
            {
                Items[0].SetActive(true);
            }
            else { Items[0].SetActive(false); }
            if (UserEmpty.mKiem > 0)
            {
                Items[1].SetActive(true);
            }
            else { Items[1].SetActive(false); }
            if (UserEmpty.mSongDoan > 0)
            {
                Items[2].SetActive(true);
            }
            else { Items[2].SetActive(false); }
            if (UserEmpty.mGiapSat > 0)
            {
                Items[3].SetActive(true);
            }
            else { Items[3].SetActive(false); }
            if (UserEmpty.mClocked > 0)//Thêm đồng hồ
            {
                Items[4].SetActive(true);
            }
            else { Items[4].SetActive(false); }
        }
    }

    /// <summary>
    /// Only acts while paused: dialogs are closed and play resumes; otherwise nothing happens.
    /// </summary>
    public void continePlay()
    {
        if (GameManager.IsPause)
        {
            closeDialogPlay();
            GameManager.IsPause = false;
        }
    }
    /// <summary>
    /// Toggles the rate dialog under "Canvas" and logs when it can't be found.
    /// </summary>
    public void showRateGame()
    {
        if (GameObject.Find("Canvas").transform.Find("dia_rate") != null)
        {
            var showRate = GameObject.Find("Canvas").transform.Find("dia_rate").gameObject;
            if (showRate != null)
            {
                if (showRate.activeSelf)
                {
                    showRate.SetActive(false);
                }
                else
                {
                    showRate.SetActive(true);
                }

            }
            else { Debug.Log("LỖI 2"); }
        }
        else { Debug.Log("LỖI "); }
    }

    /// <summary>
    /// Needs at least one life; with none, nothing happens. In GamePlay, dialogs are closed and the
    /// touch canvas hidden before GamePlay is loaded again, which rebuilds the round from scratch.
    /// </summary>
    public void resumePlay()
    {
        if (UserEmpty.mLife > 0)
        {
            if (Application.loadedLevelName == "GamePlay")
            {
                closeDialogPlay();
                if (GameObject.Find("EasyTouchControlsCanvas") != null)
                {
                    GameObject.Find("EasyTouchControlsCanvas").gameObject.SetActive(false);
                }
            }
            Application.LoadLevel("GamePlay");
        }
    }
    /// <summary>
    /// Closes the Home dialogs and hides the Home canvas before loading GamePlay; no life check is
    /// made here.
    /// </summary>
    public void PlayGame()
    {
        CloseHomeDialog();
        if (GameObject.Find("Canvas") != null)
        {
            GameObject goHome = GameObject.Find("Canvas").gameObject;
            if (goHome != null)
            {
                goHome.SetActive(false);
            }
        }
        Application.LoadLevel("GamePlay");
    }

    /// <summary>
    /// Plays the click sound and opens the game's store page in the platform's browser or store
    /// app.
    /// </summary>
    public void showRate()
    {
        AudioManager.Instance.SoundClick();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stickfight");
    }

    public void QuitAPPGame()
    {
        AudioManager.Instance.SoundClick();
        Application.Quit();
    }

    /// <summary>
    /// Plays the click sound and opens the developer's store page.
    /// </summary>
    public void Moregame()
    {
        AudioManager.Instance.SoundClick();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }

    /// <summary>
    /// Toggles music. The off icon is shown and the stored sound flag set false when music is being
    /// stopped; they are reversed when it starts again.
    /// </summary>
    public void Sound(GameObject off)
    {
        // Nothing happens without an icon to toggle.
        if (off != null)
        {
            // The branch follows whether music is playing right now, not the saved sound setting,
            // so the two can't drift apart on a tap.
            if (AudioManager.Instance.musicPlayer.isPlaying)
            {
                off.SetActive(true);
                UtilsGame.setSound(false);
                AudioManager.Instance.stopMusic();
            }
            else
            {
                off.SetActive(false);
                UtilsGame.setSound(true);
                AudioManager.Instance.playMusic();
            }
        }
    }

    /// <summary>
    /// The pause dialog and GameManager.IsPause are flipped together, so showing the dialog stops
    /// the timers and hiding it restarts them.
    /// </summary>
    public void showPause()
    {
        AudioManager.Instance.SoundClick();
        if (GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_pause") != null)
        {
            var showPause = GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_pause").gameObject;
            if (showPause != null)
            {
                if (!showPause.activeSelf)
                {
                    GameManager.IsPause = true;
                    showPause.SetActive(true);
                }
                else
                {
                    GameManager.IsPause = false;
                    showPause.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Hides the touch canvas when leaving GamePlay, then loads Home in either scene.
    /// </summary>
    public void showHome()
    {
        AudioManager.Instance.SoundClick();
        if (Application.loadedLevelName == "GamePlay")
        {
            if (GameObject.Find("EasyTouchControlsCanvas") != null)
            {
                GameObject goGameplay = GameObject.Find("EasyTouchControlsCanvas").gameObject;
                goGameplay.SetActive(false);
            }
        }
        Application.LoadLevel("Home");
    }
    /// <summary>
    /// Other Home dialogs are closed first so only the shop is open.
    /// </summary>
    public void showShopHome()
    {
        AudioManager.Instance.SoundClick();
        CloseHomeDialog();

        if (GameObject.Find("Canvas").transform.Find("dia_shop") != null)
        {
            var shop = GameObject.Find("Canvas").transform.Find("dia_shop").gameObject;
            if (shop != null)
            {
                shop.SetActive(true);
            }

        }
    }
    /// <summary>
    /// Used from GamePlay (getSence returns 1): Home dialogs under "Canvas" are closed, then the
    /// coin shop under "EasyTouchControlsCanvas" is opened.
    /// </summary>
    public void showShopMoney()
    {
        AudioManager.Instance.SoundClick();
        CloseHomeDialog();
        if (GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_shopQcoint") != null)
        {
            var shop = GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_shopQcoint").gameObject;
            if (shop != null)
            {
                shop.SetActive(true);
            }

        }
    }
    /// <summary>
    /// Used outside GamePlay (getSence returns 0): opens the coin shop under "Canvas".
    /// </summary>
    public void showShopMoneyPlay()
    {
        if (GameObject.Find("Canvas").transform.Find("dia_shopQcoint") != null)
        {
            var shop = GameObject.Find("Canvas").transform.Find("dia_shopQcoint").gameObject;
            if (shop != null)
            {
                shop.SetActive(true);
            }

        }
    }
    /// <summary>
    /// Hides the shop, coin shop and rate dialogs under "Canvas"; an active "Canvas" object must
    /// exist, as each lookup starts from it.
    /// </summary>
    public void CloseHomeDialog()
    {
        if (GameObject.Find("Canvas").transform.Find("dia_shop") != null)
        {
            var shopHome = GameObject.Find("Canvas").transform.Find("dia_shop").gameObject;
            if (shopHome != null)
            {
                shopHome.SetActive(false);
            }
        }

        if (GameObject.Find("Canvas").transform.Find("dia_shopQcoint") != null)
        {
            var shopMoney = GameObject.Find("Canvas").transform.Find("dia_shopQcoint").gameObject;
            if (shopMoney != null)
            {
                shopMoney.SetActive(false);
            }

        }
        if (GameObject.Find("Canvas").transform.Find("dia_rate") != null)
        {
            var showRate = GameObject.Find("Canvas").transform.Find("dia_rate").gameObject;
            if (showRate != null)
            {
                showRate.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Needs a life; unpauses and closes dialogs, then resumePlay checks lives again and reloads
    /// GamePlay.
    /// </summary>
    public void replayPlayGame()
    {
        if (UserEmpty.mLife > 0)
        {
            GameManager.IsPause = false;
            closeDialogPlay();
            resumePlay();
        }
    }
    /// <summary>
    /// Toggles the in-game shop dialog without a click sound.
    /// </summary>
    public void showShopPlay()
    {
        if (GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_shop") != null)
        {
            var shop = GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_shop").gameObject;
            if (shop != null)
            {
                if (!shop.activeSelf)
                {
                    shop.SetActive(true);
                }
                else
                {
                    shop.SetActive(false);
                }

            }

        }
    }
    /// <summary>
    /// Toggles the in-game coin shop dialog after the click sound.
    /// </summary>
    public void showQcointPlay()
    {
        AudioManager.Instance.SoundClick();
        if (GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_shopQcoint") != null)
        {
            var shop = GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_shopQcoint").gameObject;
            if (shop != null)
            {
                if (!shop.activeSelf)
                {
                    shop.SetActive(true);
                }
                else
                {
                    shop.SetActive(false);
                }
            }

        }
    }


    /// <summary>
    /// Plays the win sound and shows the win dialog; FixedUpdate has already paused the game.
    /// </summary>
    public void showWinnerPlay()
    {
        AudioManager.Instance.SoundWinner();
        if (GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_winner") != null)
        {
            var winner = GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_winner").gameObject;
            if (winner != null)
            {
                winner.SetActive(true);
            }

        }
    }
    /// <summary>
    /// A life is taken only when the fail dialog is found, and FixedUpdate pauses first, so this
    /// runs once per loss.
    /// </summary>
    public void showFailurePlay()
    {
        AudioManager.Instance.SoundFailure();
        if (GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_fail") != null)
        {
            var fail = GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_fail").gameObject;
            if (fail != null)
            {
                UserEmpty.mLife--;
                Debug.Log("LIFE: " + UserEmpty.mLife);
                fail.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Needs a life. The level is raised and saved before GamePlay reloads, so OnEnable's heart
    /// formula uses the new level, e.g. level 4 becomes 5 and max heart goes from 1700 to 1750.
    /// </summary>
    public void showNextLevelGame()
    {
        if (UserEmpty.mLife > 0)
        {
            closeDialogPlay();
            UserEmpty.level = UserEmpty.level + 1;
            UserEmpty.SaveUser(UserEmpty.ID);
            if (Application.loadedLevelName == "GamePlay")
            {
                if (GameObject.Find("EasyTouchControlsCanvas") != null)
                {
                    GameObject goGameplay = GameObject.Find("EasyTouchControlsCanvas").gameObject;
                    goGameplay.SetActive(false);
                }
            }
            Application.LoadLevel("GamePlay");
        }
    }
    //------------------------------------------------------------
    public void closeDialogPlay()
    {
        if (GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_pause") != null)
        {
            var showPause = GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_pause").gameObject;
            if (showPause != null)
            {
                showPause.SetActive(false);
            }

        }
        if (GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_shop") != null)
        {
            var shop = GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_shop").gameObject;
            if (shop != null)
            {
                shop.SetActive(false);
            }

        }
        if (GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_shopQcoint") != null)
        {
            var shopQcoint = GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_shopQcoint").gameObject;
            if (shopQcoint != null)
            {
                shopQcoint.SetActive(false);
            }

        }
        if (GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_winner") != null)
        {
            var dia_winner = GameObject.Find("EasyTouchControlsCanvas").transform.Find("dia_winner").gameObject;
            if (dia_winner != null)
            {
                dia_winner.SetActive(false);
            }

        }
        // GameObject.Find searches every active object in the scene by name, so an open fail or
        // win dialog anywhere is hidden as well.
        if (GameObject.Find("dia_fail") != null)
        {
            var dia_failer = GameObject.Find("dia_fail");
            dia_failer.SetActive(false);
        }
        if (GameObject.Find("dia_winner") != null)
        {
            var dia_winner = GameObject.Find("dia_winner");
            if (dia_winner != null)
            {
                dia_winner.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Takes an item id (0 hammer, 1 sword, 2 double sword, 3 shield, 4 clock, matching Items) and,
    /// at most once per round, marks it used, takes one from stock and saves. Needs _partManager,
    /// so it only works in GamePlay.
    /// </summary>
    public void UseItems(int id)
    {
        //Item danh bai
        foreach (var item in _partManager.Items)
        {
            // For ids 0–3 the chosen part is shown on each pass unless already used; the clock
            // leaves the parts as they are, and any other id hides every part item instead.
            switch (id)
            {
                case 0:
                    if (!IsUseHammer)
                    {
                        _partManager.Items[id].SetActive(true);
                    }
                    break;
                case 1:
                    if (!IsUseSword)
                    {
                        _partManager.Items[id].SetActive(true);
                    }
                    break;
                case 2:
                    if (!IsUseDSword)
                    {
                        _partManager.Items[id].SetActive(true);
                    }
                    break;
                case 3:
                    if (!IsUseShield)
                    {
                        _partManager.Items[id].SetActive(true);
                    }
                    break;
                case 4:
                    break;
                default:
                    item.SetActive(false);
                    break;
            }
        }
        // Once any weapon is in use, only the shield or the clock can still be taken: its flag is
        // set, its button hidden, its stock taken and saved, and the clock adds 30 seconds.
        if (IsUseHammer || IsUseSword || IsUseDSword)
        {
            if (!IsUseShield && id == 3)//Bang khien id=3
            {
                IsUseShield = true;
                Items[3].SetActive(false);
                UserEmpty.mGiapSat--;
            }
            else if (!isClocked && id == 4)
            {
                isClocked = true;
                Items[4].SetActive(false);
                UserEmpty.mClocked--;
                TimeCount = TimeCount + 30;
            }
            else
            {
                Debug.Log("Đã sử dụng một lần");
            }
            UserEmpty.SaveUser(UserEmpty.ID);
        }
        else
        {
            if (!IsUseHammer && id == 0)
            {
                IsUseHammer = true;
                UserEmpty.mHammer--;//Kiểm tra sử dụng kiếm búa hay chưa
            }
            if (!IsUseSword && id == 1)
            {
                IsUseSword = true;
                UserEmpty.mKiem--;//Kiểm tra sử dụng kiếm hay chưa
            }
            if (!IsUseDSword && id == 2)
            {
                IsUseDSword = true;
                UserEmpty.mSongDoan--;//Kiểm tra sử dụng song đoản hay chưa
            }
            if (!isClocked && id == 4) //Đồng hồ id=4 thời gian tăng 30s
            {
                isClocked = true;
                UserEmpty.mClocked--;
                TimeCount = TimeCount + 30;
            }
            if (!IsUseShield && id == 3)//Bang khien id=3
            {
                IsUseShield = true;
                Items[3].SetActive(false);
                UserEmpty.mGiapSat--;
            }
            UserEmpty.SaveUser(UserEmpty.ID);
            // With five buttons the loop covers indexes 0 to 2, so once a weapon is taken all
            // three weapon buttons are hidden and the shield and clock buttons stay.
            for (int i = 0; i < Items.Length - 2; i++)
            {
                if (IsUseHammer || IsUseSword || IsUseDSword)
                {
                    Items[i].SetActive(false);
                }
            }
        }
    }

    //--------------------Shop-------------
    public void buyItemShop(int id)
    {
        AudioManager.Instance.SoundClick();
        switch (id)
        {
            case 1:
                if (UserEmpty.mDiamod >= 100)
                {
                    UserEmpty.mDiamod -= 100;
                    UserEmpty.mHammer += 1;
                    UserEmpty.SaveUser(UserEmpty.ID);
                    AudioManager.Instance.SoundSuccessful();
                }
                else
                {
                    // getSence returns 0 outside GamePlay, so the coin shop under "Canvas" is
                    // used; inside GamePlay it is the one under "EasyTouchControlsCanvas".
                    if (getSence() == 0)
                    {
                        showShopMoneyPlay();
                    }
                    else
                    {
                        showShopMoney();
                    }
                }
                break;
            case 2:
                if (UserEmpty.mDiamod >= 350)
                {
                    UserEmpty.mDiamod -= 350;
                    UserEmpty.mKiem += 1;
                    UserEmpty.SaveUser(UserEmpty.ID);
                    AudioManager.Instance.SoundSuccessful();
                }
                else
                {
                    if (getSence() == 0)
                    {
                        showShopMoneyPlay();
                    }
                    else
                    {
                        showShopMoney();
                    }
                }
                break;
            case 3:
                if (UserEmpty.mDiamod >= 600)
                {
                    UserEmpty.mDiamod -= 600;
                    UserEmpty.mSongDoan += 1;
                    UserEmpty.SaveUser(UserEmpty.ID);
                    AudioManager.Instance.SoundSuccessful();
                }
                else
                {
                    if (getSence() == 0)
                    {
                        showShopMoneyPlay();
                    }
                    else
                    {
                        showShopMoney();
                    }
                }
                break;
            case 4:
                if (UserEmpty.mDiamod >= 450)
                {
                    UserEmpty.mDiamod -= 450;
                    UserEmpty.mGiapSat += 1;
                    UserEmpty.SaveUser(UserEmpty.ID);
                    AudioManager.Instance.SoundSuccessful();
                }
                else
                {
                    if (getSence() == 0)
                    {
                        showShopMoneyPlay();
                    }
                    else
                    {
                        showShopMoney();
                    }
                }
                break;
            case 6:
                if (UserEmpty.mDiamod >= 20)
                {
                    UserEmpty.mDiamod -= 20;
                    UserEmpty.mLife += 1;
                    UserEmpty.SaveUser(UserEmpty.ID);
                    AudioManager.Instance.SoundSuccessful();
                    // Buying a life while the fail dialog is open in GamePlay spends it right away
                    // on a replay: lives end unchanged, 20 diamonds are gone and the level
                    // reloads.
                    if (Application.loadedLevelName == "GamePlay" && DiaFail != null && DiaFail.activeSelf)
                    {
                        UserEmpty.mLife--;
                        UserEmpty.SaveUser(UserEmpty.ID);
                        Application.LoadLevel("GamePlay");
                    }
                }
                else
                {
                    if (getSence() == 0)
                    {
                        showShopMoneyPlay();
                    }
                    else
                    {
                        showShopMoney();
                    }
                }
                break;
            case 5:
                if (UserEmpty.mDiamod >= 50)
                {
                    UserEmpty.mDiamod -= 50;
                    UserEmpty.mClocked += 1;
                    UserEmpty.SaveUser(UserEmpty.ID);
                    AudioManager.Instance.SoundSuccessful();
                }
                else
                {
                    if (getSence() == 0)
                    {
                        showShopMoneyPlay();
                    }
                    else
                    {
                        showShopMoney();
                    }
                }
                break;
        }
    }
    //-------------
    public void PlayVideoAds()
    {
        StartAppAds.instance.showVideoQcoint();
    }
    /// <summary>
    /// Coroutine that fetches the player's profile picture from the Facebook Graph API by
    /// UserEmpty.ID and sets it as the avatar sprite once the download has finished.
    /// </summary>
    IEnumerator GetTexture(Image img)
    {
        WWW url = new WWW("https://graph.facebook.com/" + UserEmpty.ID + "/picture?type=large");
        Texture2D textFb2 = new Texture2D(128, 128, TextureFormat.DXT1, false);
        yield return url;
        // Each read of url.texture makes a new texture, so it is read once.
        Texture2D texture = url.texture;
        // The sprite spans the whole downloaded image, with its pivot at the bottom-left corner
        // (Vector2.zero).
        img.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero); //Provide coordinates
        url.LoadImageIntoTexture(textFb2);
        // Dispose releases the request's resources once the image has been read.
        url.Dispose();
        Debug.Log("Working");
    }
    //Xac dinh scene
    public int getSence()
    {
        int sence = 0;
        if (Application.loadedLevelName == "GamePlay")
        {
            sence = 1;
        }
        return sence;
    }
}
