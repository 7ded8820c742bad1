/*
 * Shows the end-of-run screen for arcade play and handles the ads tied to it. Each enable sets the
 * reward multiplier, records death and earnings statistics, and fills the level, death count,
 * stars, killer image and a tip from the current run. It then destroys that run, so every read of
 * GamePlayCtrl state must happen before that last step. With ads on, a button offers a multiplied
 * reward through a video ad, and RefreshAfterMultiAward updates the star texts afterwards; the
 * exit and research buttons may play an ad before leaving.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIPanelGameOver : UIPanel {

    public GameObject ArcadeThings;

    public UnityEngine.UI.Text DieAtTxt;

    public UnityEngine.UI.Text DiedTimesTxt;

    public UnityEngine.UI.Text MoneyAdd;

    public UnityEngine.UI.Text MoneyTotal;

    public UnityEngine.UI.Image KilledBy;

    public UnityEngine.UI.Text DeathTips;


    public GameObject ADProtectBG;

    public GameObject BtnMultiAward;

    public UnityEngine.UI.Text TxtAwardMulti;

    public UnityEngine.UI.Text TxtAwardMultiAmt;



    public GameObject NoAdsVerArea;

    public GameObject AdsVerArea;


    protected float _maxKilledByImgHeight = 180f;

    public int SavedGot;

    public int AwardMulti;


    
    /// <summary>
    /// Runs once per panel object, so the reward listener is added a single time even though the
    /// panel is enabled many times.
    /// </summary>
    protected void Start() {

        Debug.Log("_maxKilledByImgHeight=" + _maxKilledByImgHeight);

        BtnMultiAward.SetActive(false);

        if (ADUtil.IsUsingAD()) {
            NoAdsVerArea.SetActive(false);
            AdsVerArea.SetActive(true);


            BtnMultiAward.SetActive(true);

            BtnMultiAward.GetComponent<Button>().onClick.AddListener(ADUtil.Instance.ShowMultiAwardVideoAD);

            // OnEnable, which runs before Start, has already given the award: keep its button hidden.
            if (ADUtil.IsNoAdsPurchased()) {
                BtnMultiAward.SetActive(false);
            }


        } else {
            NoAdsVerArea.SetActive(true);
            AdsVerArea.SetActive(false);
        }


    }


    protected override void OnEnable() {
        base.OnEnable();

        GenAwardMulti();

        RunDeathStat();

        RefreshDieAtTxt();


        if (ADUtil.IsUsingAD()) {

            // Shown again on every enable because RefreshAfterMultiAward hides it after a reward.
            BtnMultiAward.SetActive(true);

            TxtAwardMulti.text = "X" + AwardMulti;

            // Shows only the extra stars the multiplier adds, using the SavedGot value set by
            // RefreshDieAtTxt just above. With SavedGot 500, AwardMulti 2 reads +500 and
            // AwardMulti 3 would read +1000.
            TxtAwardMultiAmt.text = "+" + (SavedGot * (AwardMulti - 1) );
               


            if (ADUtil.IsNoAdsPurchased()) {
                // With ads removed by purchase, the multiplied reward is claimed straight away
                // instead of waiting for the button.
                ADUtil.Instance.ShowMultiAwardVideoAD();
            }

        }


        // Must stay last: the calls above read the level mode and the player from the current run.
        GamePlayCtrl.Instance.DestroyCurrentGamePlay();

    }


    /// <summary>
    /// Counts one death for the current level and difficulty and at most one earnings bucket, then
    /// saves the cached statistics.
    /// </summary>
    public void RunDeathStat() {
        if(GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade) {
            if(GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Normal) {
                // The per-level death counters are addressed by offset from the level-1 item, so
                // Normal level 4 adds to GamePlayArcadeRegLv1DieCnt + 3. This needs the enum to
                // list the levels in order with no gaps.
                GamePlayCtrl.Instance.RuntimeStat.AddToCache((GameStatistic.EItem)((int)GameStatistic.EItem.GamePlayArcadeRegLv1DieCnt + (GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber - 1)), 1);
            } else if(GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard) {
                GamePlayCtrl.Instance.RuntimeStat.AddToCache((GameStatistic.EItem)((int)GameStatistic.EItem.GamePlayArcadeHardLv1DieCnt + (GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber - 1)), 1);
            }



            if(GamePlayCtrl.Instance.ArcadeLevelMode != null) {



                // Only the highest bucket reached counts: 3500 stars adds to GotMoneyOver3000Cnt
                // alone, and fewer than 2000 stars adds nothing.
                if (GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime >= 5000) {
                    GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.GotMoneyOver5000Cnt, 1);
                } else if (GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime >= 3000) {
                    GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.GotMoneyOver3000Cnt, 1);
                } else if (GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime >= 2000) {
                    GamePlayCtrl.Instance.RuntimeStat.AddToCache(GameStatistic.EItem.GotMoneyOver2000Cnt, 1);
                }

            }

            GamePlayCtrl.Instance.RuntimeStat.SaveCaches();
        }
    }


    /// <summary>
    /// Fills the arcade result texts. Outside arcade mode it only hides DieAtTxt, and it does
    /// nothing if DieAtTxt is unassigned.
    /// </summary>
    public void RefreshDieAtTxt() {

        if (DieAtTxt != null) {

            if(GamePlayCtrl.Instance.GamePlayMode == GameDef.EGamePlayMode.Arcade) {

                if (GamePlayCtrl.Instance.ArcadeLevelMode.IsTutorial) {
                    UICanvas.Instance.TutorialCtrl.CloseAll();
                }


                DieAtTxt.gameObject.SetActive(true);

                // Multi-wave levels also show the wave, counted from 1: level 5 at CurrentIdx 1
                // reads as 5-2.
                if(GamePlayCtrl.Instance.ArcadeLevelMode.CurrentLevelCtrl.Waves.Length > 1) {
                    DieAtTxt.text = JsonLocalization.GetLanText("word_level")+ " " + GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber + "-" + (GamePlayCtrl.Instance.ArcadeLevelMode.CurrentLevelCtrl.CurrentIdx + 1);
                } else {
                    DieAtTxt.text = JsonLocalization.GetLanText("word_level") + " " + GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber;
                }

                // Read through the same level-offset rule as RunDeathStat, which has already run
                // in OnEnable and saved this death. A difficulty other than Normal or Hard leaves
                // the count at 0.
                int stat = 0;

                if(GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Normal) {
                    stat = GameStatistic.GetStatNumber((GameStatistic.EItem)((int)GameStatistic.EItem.GamePlayArcadeRegLv1DieCnt + (GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber - 1)));
                } else if(GamePlayCtrl.Instance.ArcadeLevelMode.Difficulty == ArcadeLevelModeCtrl.EDifficulty.Hard) {
                    stat = GameStatistic.GetStatNumber((GameStatistic.EItem)((int)GameStatistic.EItem.GamePlayArcadeHardLv1DieCnt + (GamePlayCtrl.Instance.ArcadeLevelMode.LevelNumber - 1)));
                }

                DiedTimesTxt.text = JsonLocalization.GetLanText("death_tip_this_level_times", new string[]{"" + stat});

                SavedGot = GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime;

                MoneyAdd.text = "+" + GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime;

                // Shows the stored star total plus this run's stars; e.g. 1000 stored and 250
                // earned shows 1250.
                MoneyTotal.text = "" + (GameGlobalData.StarAmount + GamePlayCtrl.Instance.ArcadeLevelMode.StarGotInRuntime);

                if(GamePlayCtrl.Instance.Player.KilledBySR != null) {

                    KilledBy.gameObject.SetActive(true);

                    KilledBy.sprite = GamePlayCtrl.Instance.Player.KilledBySR.sprite;
                    RectTransform rectTs = KilledBy.GetComponent<RectTransform>();

                    Debug.Log("GamePlayCtrl.Instance.Player.KilledBySR.bounds.size.y=" + GamePlayCtrl.Instance.Player.KilledBySR.sprite.bounds.size.y *100f  );
                    // Sprite bounds times 100 give the image size. Heights over
                    // _maxKilledByImgHeight are scaled down with the aspect ratio kept: bounds of
                    // 1.2 by 3.0 give 120 by 300, scaled by 0.6 to 72 by 180.
                    if(GamePlayCtrl.Instance.Player.KilledBySR.sprite.bounds.size.y * 100f > _maxKilledByImgHeight) {
                        rectTs.sizeDelta = new Vector2(GamePlayCtrl.Instance.Player.KilledBySR.sprite.bounds.size.x * 100f * (_maxKilledByImgHeight/(GamePlayCtrl.Instance.Player.KilledBySR.sprite.bounds.size.y *100f)), _maxKilledByImgHeight);

                    } else {
                        // Sprites within the limit keep their size; the Vector3 result loses its z
                        // when assigned to sizeDelta.
                        rectTs.sizeDelta = (GamePlayCtrl.Instance.Player.KilledBySR.sprite.bounds.size * 100f);
                    }


                    
                } else {
                    KilledBy.gameObject.SetActive(false);
                }

                DeathTips.text = GetDeathTip();
            } else {
                DieAtTxt.gameObject.SetActive(false);
            }





        }
    }


    /// <summary>
    /// Starts with five general tips and, for a known killer name, replaces them with tips for that
    /// enemy; an unlisted killer keeps the general five. One entry is then picked through
    /// RandomUtil.RandomIdx.
    /// </summary>
    public string GetDeathTip() {
        List<string> tips = new List<string>();


        tips.Add( JsonLocalization.GetLanText("death_tip_good_system"));

        tips.Add( JsonLocalization.GetLanText("death_tip_fast_switch"));

        tips.Add( JsonLocalization.GetLanText("death_tip_fun_no_restore"));

        tips.Add( JsonLocalization.GetLanText("death_tip_more_vision"));

        tips.Add( JsonLocalization.GetLanText("death_tip_right_gun"));

        switch(GamePlayCtrl.Instance.Player.KilledByWrapName) {
            case "Boss001_wrap_Lizard":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_boss_equip"));
                break;

            case "Boss002_wrap_WolfKing":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("panel_caution_boss_wolfking"));



                break;
            case "Boss003_wrap_Millipede":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_boss_equip"));
                break;
            case "Boss004_wrap_Punk":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_boss_equip"));
                tips.Add(JsonLocalization.GetLanText("death_tip_right_gun"));
                tips.Add(JsonLocalization.GetLanText("panel_caution_boss_punk_laser_protect"));
                break;
            case "Enemy007_wrap_JumpPink":
            case "Enemy007_wrap_JumpPinkEX":
                
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_you_jump"));
                break;

            case "Enemy033_wrap_CursedHeart":
            case "Enemy033_wrap_CursedHeartEX":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_cursed_heart"));
                break;
            case "Enemy001_wrap":
            case "Enemy002_wrap":
            case "Enemy011_wrap_Worm":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_are_you_serious"));
                break;
            case "Enemy021_wrap_StarAward":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_money"));
                break;
            case "Enemy043_wrap_LaserBoy":
                tips.Clear();
                tips.Add(JsonLocalization.GetLanText("death_tip_laser_boy"));
                break;
            default:
                break;
        }

        

        if (tips.Count > 0) {
            return tips[RandomUtil.RandomIdx(tips.Count)];
        } else {
            return string.Empty;
        }

        
    }


    public void GenAwardMulti() {
        int roll = RandomUtil.RandomIdx(100);

        if(roll < 70) {
            AwardMulti = 2;
        } else if(roll >= 70 && roll < 90) {
            AwardMulti = 3;
        } else {
            AwardMulti = 4;
        }

        AwardMulti = 2;
    }


    /// <summary>
    /// Adds the reward to the run's stars for MoneyAdd; e.g. SavedGot 500 and addition 500 shows
    /// +1000. MoneyTotal shows GameGlobalData.StarAmount as it is, without adding the run's stars
    /// as RefreshDieAtTxt does. The reward button is hidden until the next enable.
    /// </summary>
    public void RefreshAfterMultiAward(int addition) {
        MoneyAdd.text = "+" + (SavedGot + addition);
        MoneyTotal.text = "" + GameGlobalData.StarAmount;
        BtnMultiAward.SetActive(false);
    }









    //Below is AD



    public void StartShowVideoAD(bool isAward = false) {
        // isAward picks the reward video; otherwise the plain video ad plays.
        if (isAward) {
            ADUtil.Instance.ShowFreeAwardVideo();
        } else {
            ADUtil.Instance.ShowVideoAD();
        }
            
    }


    public void ShowVideoAD() {
        ADUtil.Instance.ShowVideoAD();
    }


    public void ShowFreeAwardVideoAD() {
        ADUtil.Instance.ShowFreeAwardVideo();
    }


    public void CancelADProtectBG() {
        ADProtectBG.SetActive(false);
    }

    /// <summary>
    /// Decides whether leaving this screen plays an ad. Nothing plays when ads are off or have been
    /// removed by purchase.
    /// </summary>
    private void CheckPlayGameEndAds() {
        if (ADUtil.IsUsingAD() && !ADUtil.IsNoAdsPurchased()) {

            // PlayTimes less one gives the number of earlier plays.
            int earlierPlays = GameStatistic.GetStatNumber(GameStatistic.EItem.PlayTimes);
            earlierPlays--;

            bool NextTimeWillUseVideo = false;
            // After more than five earlier plays, if IsAwardVideoNotHitForLong(1200) holds, a
            // video plays now: the reward video if it is ready, otherwise the plain one. The
            // frequency rules below are then skipped.
            if (earlierPlays > 5) {

                if (ADUtil.Instance.IsAwardVideoNotHitForLong(1200)) {

                    NextTimeWillUseVideo = true;

                    if (ADUtil.Instance.IsAwardVideoReady()) {
                        StartShowVideoAD(true);
                    } else {
                        StartShowVideoAD();
                    }

                    
                }
            }

            if (!NextTimeWillUseVideo) {
                // Otherwise, when IsAwardVideoNotHitForLong(300) holds, the chance rises with
                // earlier plays: every time from 40, even counts from 30 to 39, multiples of 3
                // from 15 to 29, and multiples of 4 from 9 to 14, which is only 12. At 8 or fewer
                // it never shows; e.g. 21 shows and 33 does not.
                if (ADUtil.Instance.IsAwardVideoNotHitForLong(300)) {

                    bool IsTimeToShow = false;
                    if (earlierPlays >= 40) {

                        IsTimeToShow = true;

                    } else if (earlierPlays >= 30) {

                        if (earlierPlays % 2 == 0) {
                            IsTimeToShow = true;
                        }

                    } else if (earlierPlays >= 15) {

                        if (earlierPlays % 3 == 0) {
                            IsTimeToShow = true;
                        }
                    } else if (earlierPlays > 8) {

                        if (earlierPlays % 4 == 0) {
                            IsTimeToShow = true;
                        }

                    }

                    if (IsTimeToShow) {
                        StartShowVideoAD();
                    }
                }
            }

        }
    }


    /// <summary>
    /// Both exit handlers run the ad check before their navigation call.
    /// </summary>
    public void AdsAdaptExit() {

        CheckPlayGameEndAds();

        UICanvas.Instance.AdaptExit();
    }


    public void AdsAdaptGoResearch() {

        CheckPlayGameEndAds();

        UICanvas.Instance.EnterResearch();
    }





}
