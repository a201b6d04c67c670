/*
 * Runs one play session. It draws challenge objects from challen at random, spawns them at Spawner
 * on timers, scrolls objects tagged moveo, turns coins into lives and handles death, extra lives
 * and saving. State is kept in a SaveData file under the keys Diamon, lives, played, dies and
 * Score, and in PlayerPrefs under tempscore and maxlives, which carry a score and a life-use count
 * across the scene reload done by Uselive. Start loads the file and draws the first index. Update
 * spawns the drawn challenge, draws the next one and reports achievements through Unity's Social
 * API. Leaderboard posting and ads run only when their public methods are called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.IO;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class Manager : MonoBehaviour
{
    public int score, tempscore, thedate, month, lives, maxl, numrepet, timeplayed, dies;
    /// <summary>
    /// numbar is the challenge index waiting to spawn next, and unwantednumbar is the last index
    /// drawn, which GenerateNum refuses to repeat straight away.
    /// </summary>
    public int numbar, unwantednumbar, unwantednumbar2, temponumbar;
    /// <summary>
    /// timer measures the wait before the next spawn and is reset to 0 on every spawn. timer2
    /// counts time since death. money holds coins toward the next life, at 200 coins per life.
    /// </summary>
    public float timer, timer2, frame, money;

    public GameObject player, test, selected, gameover, ressure, achieve;

    public ballscript ballsc;

    public GameObject[] groups;
    public GameObject[] easychallen;
    public GameObject[] challen;
    public Transform Spawner;

    /// <summary>
    /// needtime picks the longer of each challenge's two waits. done makes Update draw once on its
    /// first frame. donedia and markscore limit the death-time saves to one. played marks the
    /// switch to sadmusic.
    /// </summary>
    public bool needtime, dead, ta, played, markscore, done, donedia;

    public AudioSource music;
    public AudioClip sadmusic;
    public Text text, textmoney;

    public SaveData data;
    public string fileName;

    public Image ballmage;

    public string testing;
    public int test1, test2;

    /// <summary>
    /// Copy of challen.Length taken in Start.
    /// </summary>
    public int lenght;
    /// <summary>
    /// One flag per achievement, in the order Achie1 to Achie8. Update sets a flag when it reports
    /// that achievement, so no achievement is reported again on later frames.
    /// </summary>
    public bool[] achieves;

    public string leaderboard1, leaderboard2;

    private void Start()
    {
        // challen must be assigned before Start runs, because GenerateNum indexes into it on the
        // next line.
        lenght = challen.Length;

        GenerateNum();
        // Same path that the next SaveData.Load uses, held in testing. The File.Exists check below
        // looks at a different file and only logs.
        testing = Application.persistentDataPath + "/files\\" + fileName + ".uml";
        if (!File.Exists(Application.persistentDataPath + "/gameInfo.dat"))
        {
            Debug.Log("n deu");
            print(Application.persistentDataPath);
        }
        data = SaveData.Load(Application.persistentDataPath + "/files\\" + fileName + ".uml");
        data.TryGetValue<int>("dies", out dies);
        data.TryGetValue<int>("lives", out lives);
        data.TryGetValue<int>("played", out timeplayed);
        // A nonzero tempscore means this scene was reloaded by Uselive. The saved score is
        // restored and the key is cleared, so a later normal restart begins at 0. A zero value
        // means a fresh run, so the life-use counter is reset as well.
        if (PlayerPrefs.GetInt("tempscore") != 0)
        {
            score = PlayerPrefs.GetInt("tempscore");
            PlayerPrefs.SetInt("tempscore", 0);
        }
        else if (PlayerPrefs.GetInt("tempscore") == 0)
        {
            PlayerPrefs.SetInt("maxlives", 0);
        }

        // After two extra lives have been used in one run, the object in ressure is hidden. This
        // matches the limit that Uselive enforces.
        if (PlayerPrefs.GetInt("maxlives") >= 2)
        {
            ressure.SetActive(false);
        }

        thedate = DateTime.Now.Day;
        month = DateTime.Now.Month;

        data.TryGetValue<float>("Diamon", out money);

        // Speeds game time up by 17.5%. Time.deltaTime is scaled by this, so every timer in Update
        // runs faster than real time.
        Time.timeScale = 1.175f;
    } 


    public void ShowAchie()
    {
        Social.ShowAchievementsUI();
    }

    /// <summary>
    /// Reports the achievement with the given ID at 100 percent, which marks it complete, and logs
    /// whether the platform accepted it. Achie2 to Achie8 do the same with their own IDs. Update
    /// calls them once each when the thresholds are reached.
    /// </summary>
    public void Achie1()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_1", 100.0, (bool success) => {
            if (success)
            {
                Debug.Log("Success");
            }
            else
            {
                Debug.Log("Fail");
            }
        });


    }

    /// <summary>
    /// Update calls this once timeplayed reaches 2000.
    /// </summary>
    public void Achie2()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_2", 100.0, (bool success) => {
            if (success)
            {
                Debug.Log("Success");
            }
            else
            {
                Debug.Log("Fail");
            }
        });


    }

    /// <summary>
    /// Update calls this once timeplayed reaches 3000.
    /// </summary>
    public void Achie3()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_3", 100.0, (bool success) => {
            if (success)
            {
                Debug.Log("Success");
            }
            else
            {
                Debug.Log("Fail");
            }
        });


    }

    /// <summary>
    /// Update calls this once timeplayed reaches 4000.
    /// </summary>
    public void Achie4()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_4", 100.0, (bool success) => {
            if (success)
            {
                Debug.Log("Success");
            }
            else
            {
                Debug.Log("Fail");
            }
        });


    }

    /// <summary>
    /// Update calls this once timeplayed reaches 5000.
    /// </summary>
    public void Achie5()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_5", 100.0, (bool success) => {
            if (success)
            {
                Debug.Log("Success");
            }
            else
            {
                Debug.Log("Fail");
            }
        });

       
    }

    /// <summary>
    /// Update calls this once dies reaches 20.
    /// </summary>
    public void Achie6()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_6", 100.0, (bool success) => {
            if (success)
            {
                Debug.Log("Success");
            }
            else
            {
                Debug.Log("Fail");
            }
        });


    }

    /// <summary>
    /// Update calls this once dies reaches 100.
    /// </summary>
    public void Achie7()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_7", 100.0, (bool success) => {
            if (success)
            {
                Debug.Log("Success");
            }
            else
            {
                Debug.Log("Fail");
            }
        });
       
    }

    /// <summary>
    /// Update calls this once dies reaches 500.
    /// </summary>
    public void Achie8()
    {
        Social.ReportProgress("ACHIEVEMENT_ID_8", 100.0, (bool success) => {
            if (success)
            {
                Debug.Log("Success");
            }
            else
            {
                Debug.Log("Fail");
            }
        });

      
    }
    /// <summary>
    /// Posts score to leaderboard1 and timeplayed to leaderboard2. Each post is sent only while the
    /// local user is signed in, and each result is only logged.
    /// </summary>
    public void OnAddScoreToLeaderBorad()
    {
       
        if (Social.localUser.authenticated)
        {

            Social.ReportScore(score, leaderboard1, (bool success) =>
            {

                if (success)
                {
                    Debug.Log("Update Score Success");
                }
                else
                {

                    Debug.Log("Update Score Fail");
                }
            });
        }


        if(Social.localUser.authenticated)
        {
            Social.ReportScore(timeplayed, leaderboard2, (bool success) =>
            {

                if (success)
                {
                    Debug.Log("Update Score Success");
                    // After a successful post, leaderboard2 is reloaded through the Play Games
                    // platform; a loaded board is handed to LoadUsersAndDisplay, a failed load is
                    // logged.
                    ILeaderboard leaderboard = PlayGamesPlatform.Instance.CreateLeaderboard();
                    leaderboard.id = leaderboard2;

                    leaderboard.LoadScores(ok =>
                    {
                        if (ok)
                        {
                            LoadUsersAndDisplay(leaderboard);
                        }
                        else
                            Debug.Log("Error retrieving leaderboardi");
                    });
                 
                }
                else
                {

                    Debug.Log("Update Score Fail");
                }
            });
        }


    }

    public void ShowAd()
    {

        // If no ad is ready, nothing happens and the call is not retried.
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
    /// <summary>
    /// Draws a random index in [0, challen.Length) and draws again whenever the result equals the
    /// previous draw or names a challenge that is still active. For example, with 22 challenges and
    /// a previous draw of 5, a roll of 5 recurses and rolls again. An accepted roll is stored as
    /// the new unwantednumbar. Draws happen only while ta is false; otherwise numbar keeps its
    /// value.
    /// </summary>
    private void GenerateNum()
    {
        if (!ta)
        {
            numbar = UnityEngine.Random.Range(0, challen.Length);

            if (numbar == unwantednumbar)
            {
                GenerateNum();
            }
            else if (challen[numbar].activeSelf)
            {
                GenerateNum();
            }
            else
            {
                unwantednumbar = numbar;
            }
        }
        else if (Input.GetKeyDown(KeyCode.A))
        {
        }       
    }

    private void OldGenerateNum()
    {
        if (numbar != 0 || numbar != 21)
        {
            int t = UnityEngine.Random.Range(0, 2);
            if (t == 0)
            {
                numbar = UnityEngine.Random.Range(0, challen.Length - (unwantednumbar -= 2));
                unwantednumbar = numbar;

                if (challen[numbar].activeSelf)
                {
                    GenerateNum();
                }

            }
            else if (t == 1)
            {

                numbar = UnityEngine.Random.Range(unwantednumbar += 1, challen.Length);
                unwantednumbar = numbar;
                if (challen[numbar].activeSelf)
                {
                    GenerateNum();
                }

            }
        }
        else if (unwantednumbar == 0)
        {


            numbar = UnityEngine.Random.Range(1, challen.Length);
            unwantednumbar = numbar;
            if (challen[numbar].activeSelf)
            {
                GenerateNum();
            }
        }
        else if (unwantednumbar == 21)
        {

            numbar = UnityEngine.Random.Range(0, challen.Length);
            unwantednumbar = numbar;
            if (challen[numbar].activeSelf)
            {
                GenerateNum();
            }

        }
    }


    /// <summary>
    /// Writes money and play count to the save before reloading the current scene, so both carry
    /// into the next run. Lives are saved when they change, so they are not written here.
    /// </summary>
    public void Restart()
	{
        data["Diamon"] = money;
        data["played"] = timeplayed;
        data.Save();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

    /// <summary>
    /// Same save as Restart, then loads scene 0 instead.
    /// </summary>
    public void Back()
    {
        data["Diamon"] = money;
        data["played"] = timeplayed;
        data.Save();
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Spends one life to continue. This needs at least one life and at most one earlier use in
    /// this run. For example, maxlives goes 0→1 on the first use and 1→2 on the second; a third
    /// call finds 2 and does nothing. The current score is parked in tempscore so that Start
    /// restores it after the reload.
    /// </summary>
    public void Uselive()
    {
        if (lives >= 1&PlayerPrefs.GetInt("maxlives")<= 1)
        {
            PlayerPrefs.SetInt("tempscore", score);
            lives--;
            data["lives"] = lives;

            maxl = PlayerPrefs.GetInt("maxlives");
            maxl++;
            PlayerPrefs.SetInt("maxlives", maxl);
            data.Save();
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Achievements 1 to 5 unlock at 1000 to 5000 timeplayed and 6 to 8 at 20, 100 and 500
        // dies. Each check also needs a signed-in user, so unlocks are deferred until sign-in.
        if(!achieves[0]&&timeplayed>=1000&&Social.localUser.authenticated)
        {
            Achie1();
            achieves[0] = true;
        }

        if (!achieves[1] && timeplayed >= 2000 && Social.localUser.authenticated)
        {
            Achie2();
            achieves[1] = true;
        }

        if (!achieves[2] && timeplayed >= 3000 && Social.localUser.authenticated)
        {
            Achie3();
            achieves[2] = true;
        }

        if (!achieves[3] && timeplayed >= 4000 && Social.localUser.authenticated)
        {
            Achie4();
            achieves[3] = true;
        }

        if (!achieves[4] && timeplayed >= 5000 && Social.localUser.authenticated)
        {
            Achie5();
            achieves[4] = true;
        }


        if (!achieves[5] && dies >= 20 && Social.localUser.authenticated)
        {
            Achie6();
            achieves[5] = true;
        }
        if (!achieves[6] && dies >= 100 && Social.localUser.authenticated)
        {
            Achie7();
            achieves[6] = true;
        }
        if (!achieves[7] && dies >= 500 && Social.localUser.authenticated)
        {
            Achie8();
            achieves[7] = true;
        }




        // Fill shows progress toward the next life. For example, 150 coins give 0.75 and the label
        // "150/200".
        ballmage.fillAmount = money / 200;

        textmoney.text = money.ToString() + "/200";

        text.text = "X" + lives.ToString();

        // Reciprocal of the scaled frame time, recomputed every frame.
        frame = (1.0f / Time.deltaTime);
        // Converts 200 coins into one life and saves at once. Only one conversion happens per
        // frame, so any coins above 200 stay for the next frame.
        if (money >= 200)
        {
            lives++;
            data["lives"] = lives;
            money -= 200;
            data["Diamon"] = money;
            data.Save();
        }

        if (dead)
        {
            timer2 += Time.deltaTime;
            gameover.GetComponent<Animator>().enabled = true;
            if (!donedia)
            {
                // Counts the death and saves coins and play count in a single write. donedia keeps
                // this from repeating on later frames while dead remains true.
                data["dies"] = dies += 1;
                data["Diamon"] = money;
                data["played"] = timeplayed;
                data.Save();
                donedia = true;
            }
           



            if (!markscore)
            {
               
                    // The stored best is overwritten when the new score ties or beats it. A
                    // missing "Score" key leaves best at 0, so the first death always records a
                    // score.
                    data.TryGetValue<int>("Score", out int best);
                    // When the score is below the stored best, markscore stays false and the
                    // comparison repeats each frame, with no write.
                    if (score >= best)
                    {
                        data["Score"] = score;
                        data.Save();                      
                        markscore = true;
                    }

            }

            if (!played)
            {

                // Fades the current music out by 0.009 per frame until the sad track starts.
                music.volume -= 0.009f;
            }
            // On the first frame past 3 seconds the fade-out and this fade-in cancel each other,
            // then the clip switches to sadmusic. From then on only the fade-in runs, and playback
            // restarts whenever the clip stops.
            if (timer2 >= 3f)
            {

                music.volume += 0.009f;
                if (!played)
                {
                    music.clip = sadmusic;
                    music.Play();
                    played = true;

                }

                if (!music.isPlaying)
                {
                    music.Play();
                }

            }
         

        }

  


        // Reloads the scene without saving.
        if (Input.GetKeyDown("r"))
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        // Waits are measured in this scaled timer. For example, a 6 threshold is reached after
        // about 6 / (1.1 × 1.175) ≈ 4.64 real seconds.
        timer += Time.deltaTime * 1.1f;



        // Every second spawn, the current numbar is copied into unwantednumbar2 and the spawn
        // count restarts.
        if (numrepet >= 2)
        {
            unwantednumbar2 = numbar;
            numrepet = 0;
        }
        // Draws once more on the first frame, replacing the index drawn in Start.
        if (!done)
        {
            GenerateNum();
            done = true;
        }

        // Each index from 0 to 21 has its own block with two waits: the shorter one when needtime
        // is false and the longer one when it is true. A spawn moves challen[i] to Spawner, resets
        // its blockgroup timer, activates it, stores it in selected, draws the next index and
        // resets timer. Because timer is back at 0, no other block can spawn in the same frame,
        // even where the chain of else-ifs is broken. Each block names its index directly, so
        // drawing before or after the spawn gives the same result.
        if (numbar == 0)
        {

            // Index 0 waits 12 after a long-wait spawn and 8 otherwise. Both paths set needtime,
            // so the next challenge gets its longer wait.
            if (needtime)
            {
                if (timer >= 12f)
                {

                    GenerateNum();
                    needtime = true;
                    timer = 0;
                    challen[0].SetActive(true);
                    challen[0].GetComponent<blockgroup>().timer = 0;

                    challen[0].transform.position = Spawner.position;
                    selected = challen[0];
                    timer = 0;
                    numrepet++;
                }


            }
            else if (!needtime && timer >= 8f)
            {



                GenerateNum();
                needtime = true;
                timer = 0;
                challen[0].SetActive(true);

                challen[0].GetComponent<blockgroup>().timer = 0;

                challen[0].transform.position = Spawner.position;
                selected = challen[0];
                timer = 0;
                numrepet++;


            }

        }

        else if (numbar == 1)
        {
            // Index 1 waits 7.5, or 9.5 when needtime is set. The long path clears needtime; the
            // short path leaves it unchanged.
            if (!needtime && timer >= 7.5f)
            {

                challen[1].transform.position = Spawner.position;
                challen[1].SetActive(true);
                challen[1].GetComponent<blockgroup>().timer = 0;
                GenerateNum();
                selected = challen[1];
                timer = 0;
                numrepet++;

            }
            if (needtime)
            {
                if (timer >= 9.5f)
                {


                    GenerateNum();
                    needtime = false;
                    challen[1].transform.position = Spawner.position;
                    challen[1].GetComponent<blockgroup>().timer = 0;

                    challen[1].SetActive(true);

                    selected = challen[1];
                    timer = 0;
                    numrepet++;

                }
            }


        }

        else if (numbar == 2)
        {
            // Index 2 waits 6, or 9.5 when needtime is set, and clears needtime on the long path.
            if (!needtime && timer >= 6f)
            {
                GenerateNum();



                challen[2].transform.position = Spawner.position;

                challen[2].GetComponent<blockgroup>().timer = 0;

                challen[2].SetActive(true);
                selected = challen[2];
                timer = 0;
                numrepet++;




            }

            if (needtime)
            {
                if (timer >= 9.5f)
                {


                    GenerateNum();
                    needtime = false;
                    challen[2].transform.position = Spawner.position;

                    challen[2].GetComponent<blockgroup>().timer = 0;

                    challen[2].SetActive(true);
                    selected = challen[2];
                    timer = 0;
                    numrepet++;



                }
            }




        }

        else if (numbar == 3)
        {

            // Index 3 waits 5, or 7.5 when needtime is set, and clears needtime on the long path.
            if (!needtime && timer >= 5f)
            {

                challen[3].SetActive(true);

                challen[3].GetComponent<blockgroup>().timer = 0;


                challen[3].transform.position = Spawner.position;
                selected = challen[3];
                GenerateNum();
                timer = 0;
                numrepet++;


            }
            if (needtime)
            {
                if (timer >= 7.5f)
                {




                    needtime = false;
                    challen[3].SetActive(true);

                    challen[3].GetComponent<blockgroup>().timer = 0;

                    challen[3].transform.position = Spawner.position;
                    selected = challen[3];
                    GenerateNum();
                    timer = 0;
                    numrepet++;

                }
            }
        }

        else if (numbar == 4)
        {
            // Index 4 waits 6, or 9.5 when needtime is set, and clears needtime on the long path.
            if (!needtime && timer >= 6f)
            {

                challen[4].SetActive(true);

                challen[4].GetComponent<blockgroup>().timer = 0;


                challen[4].transform.position = Spawner.position;
                selected = challen[4];
                GenerateNum();
                timer = 0;
                numrepet++;

            }
            if (needtime)
            {
                if (timer >= 9.5f)
                {



                    needtime = false;
                    challen[4].SetActive(true);

                    challen[4].GetComponent<blockgroup>().timer = 0;
                    challen[4].transform.position = Spawner.position;
                    selected = challen[4];
                    GenerateNum();
                    timer = 0;
                    numrepet++;


                }
            }




        }

        if (numbar == 5)
        {
            // Index 5 waits 7, or 10 when needtime is set, and sets needtime on both paths. The
            // long-wait check below cannot fire in the same frame because timer was just reset.
            if (!needtime && timer >= 7f)
            {


                GenerateNum();

                needtime = true;
                timer = 0;
                challen[5].SetActive(true);

                challen[5].GetComponent<blockgroup>().timer = 0;

                challen[5].transform.position = Spawner.position;
                selected = challen[5];
                timer = 0;
                numrepet++;


            }
            if (needtime)
            {
                if (timer >= 10f)
                {
                    GenerateNum();
                    needtime = true;

                    timer = 0;
                    challen[5].SetActive(true);

                    challen[5].GetComponent<blockgroup>().timer = 0;

                    challen[5].transform.position = Spawner.position;
                    selected = challen[5];
                    timer = 0;
                    numrepet++;

                }
            }




        }
        if (numbar == 6)
        {
            // Index 6 waits 5, or 8.5 when needtime is set, and clears needtime on the long path.
            if (!needtime && timer >= 5f)
            {



                GenerateNum();
                timer = 0;
                challen[6].SetActive(true);

                challen[6].GetComponent<blockgroup>().timer = 0;


                challen[6].transform.position = Spawner.position;
                selected = challen[6];
                timer = 0;
                numrepet++;



            }
            if (needtime)
            {
                if (timer >= 8.5f)
                {

                    GenerateNum();
                    needtime = false;
                    timer = 0;
                    challen[6].SetActive(true);

                    challen[6].GetComponent<blockgroup>().timer = 0;
                    challen[6].transform.position = Spawner.position;
                    selected = challen[6];
                    timer = 0;
                    numrepet++;


                }
            }




        }

        if (numbar == 7)
        {
            // Index 7 waits 6, or 9.5 when needtime is set. Neither path changes needtime.
            if (!needtime && timer >= 6f)
            {


                GenerateNum();
                timer = 0;
                challen[7].SetActive(true);

                challen[7].GetComponent<blockgroup>().timer = 0;
                challen[7].transform.position = Spawner.position;
                selected = challen[7];
                timer = 0;
                numrepet++;



            }
            if (needtime)
            {
                if (timer >= 9.5f)
                {
                    GenerateNum();
                    timer = 0;
                    challen[7].SetActive(true);

                    challen[7].GetComponent<blockgroup>().timer = 0;

                    challen[7].transform.position = Spawner.position;
                    selected = challen[7];
                    timer = 0;
                    numrepet++;

                }
            }



        }

        if (numbar == 8)
        {
            // Index 8 waits 8, or 11.5 when needtime is set. Neither path changes needtime.
            if (!needtime && timer >= 8f)
            {

                GenerateNum();
                timer = 0;
                challen[8].SetActive(true);


                challen[8].GetComponent<blockgroup>().timer = 0;

                challen[8].transform.position = Spawner.position;
                selected = challen[8];
                timer = 0;
                numrepet++;


            }
            if (needtime)
            {
                if (timer >= 11.5f)
                {

                    GenerateNum();
                    timer = 0;
                    challen[8].SetActive(true);

                    challen[8].GetComponent<blockgroup>().timer = 0;
                    challen[8].transform.position = Spawner.position;
                    selected = challen[8];
                    timer = 0;
                    numrepet++;


                }
            }




        }

        else if (numbar == 9)
        {


            // Index 9 waits 12.5 when needtime is set and 8 otherwise, and sets needtime on both
            // paths.
            if (needtime)
            {
                if (timer >= 12.5f)
                {


                    GenerateNum();


                    needtime = true;

                    timer = 0;

                    challen[9].SetActive(true);

                    challen[9].GetComponent<blockgroup>().timer = 0;

                    challen[9].transform.position = Spawner.position;
                    selected = challen[9];
                    timer = 0;
                    numrepet++;



                }

            }

            else if (!needtime && timer >= 8f)
            {
                GenerateNum();
                needtime = true;
                timer = 0;
                challen[9].SetActive(true);

                challen[9].GetComponent<blockgroup>().timer = 0;

                challen[9].transform.position = Spawner.position;
                selected = challen[9];
                timer = 0;
                numrepet++;



            }
        }
        else if (numbar == 10)
        {
            // Index 10 waits 8.5 when needtime is set and clears it; otherwise it waits 6 and
            // leaves needtime unchanged.
            if (needtime)
            {
                if (timer >= 8.5f)
                {
                    GenerateNum();
                    needtime = false;
                    timer = 0;
                    challen[10].SetActive(true);

                    challen[10].GetComponent<blockgroup>().timer = 0;

                    challen[10].transform.position = Spawner.position;
                    selected = challen[10];
                    timer = 0;
                    numrepet++;

                }
            }
            else if (!needtime && timer >= 6f)
            {
                GenerateNum();
                timer = 0;
                challen[10].SetActive(true);

                challen[10].GetComponent<blockgroup>().timer = 0;

                challen[10].transform.position = Spawner.position;
                selected = challen[10];
                timer = 0;
                numrepet++;


            }
        }

        else if (numbar == 11)
        {
            // Index 11 waits 8.5 when needtime is set and 6.5 otherwise. Neither path changes
            // needtime.
            if (needtime)
            {
                if (timer >= 8.5f)
                {
                    GenerateNum();
                    timer = 0;
                    challen[11].SetActive(true);

                    challen[11].GetComponent<blockgroup>().timer = 0;

                    challen[11].transform.position = Spawner.position;
                    selected = challen[11];
                    timer = 0;
                    numrepet++;

                }
            }
            else if (!needtime && timer >= 6.5f)
            {
                GenerateNum();
                timer = 0;
                challen[11].SetActive(true);

                challen[11].GetComponent<blockgroup>().timer = 0;

                challen[11].transform.position = Spawner.position;
                selected = challen[11];
                timer = 0;
                numrepet++;


            }
        }

        else if (numbar == 12)
        {
            // Index 12 waits 11.5 when needtime is set and 8 otherwise. Both paths leave needtime
            // false.
            if (needtime)
            {
                if (timer >= 11.5f)
                {
                    GenerateNum();

                    needtime = false;
                    timer = 0;
                    challen[12].SetActive(true);

                    challen[12].GetComponent<blockgroup>().timer = 0;


                    challen[12].transform.position = Spawner.position;
                    selected = challen[12];
                    timer = 0;
                    numrepet++;



                }
            }
            else if (!needtime && timer >= 8f)
            {
                GenerateNum();

                needtime = false;
                timer = 0;
                challen[12].SetActive(true);
                challen[12].GetComponent<blockgroup>().timer = 0;


                challen[12].transform.position = Spawner.position;
                selected = challen[12];
                timer = 0;
                numrepet++;





            }
        }




        else if (numbar == 13)
        {
            // Index 13 waits 9.5 when needtime is set and 6 otherwise. Neither path changes
            // needtime.
            if (needtime)
            {
                if (timer >= 9.5f)
                {
                    GenerateNum();

                    timer = 0;
                    challen[13].SetActive(true);

                    challen[13].GetComponent<blockgroup>().timer = 0;

                    challen[13].transform.position = Spawner.position;
                    selected = challen[13];
                    timer = 0;
                    numrepet++;

                }
            }
            else if (!needtime && timer >= 6f)
            {
                GenerateNum();

                timer = 0;
                challen[13].SetActive(true);


                challen[13].GetComponent<blockgroup>().timer = 0;
                challen[13].transform.position = Spawner.position;
                selected = challen[13];
                timer = 0;
                numrepet++;





            }
        }

        else if (numbar == 14)
        {

            // Index 14 waits 9.5 when needtime is set and 6 otherwise, and sets needtime on both
            // paths. For example, if 2 is drawn next, it waits 9.5 instead of 6.
            if (needtime)
            {
                if (timer >= 9.5f)
                {
                    GenerateNum();
                    needtime = true;
                    timer = 0;
                    challen[14].SetActive(true);


                    challen[14].GetComponent<blockgroup>().timer = 0;

                    challen[14].transform.position = Spawner.position;

                    selected = challen[14];
                    timer = 0;
                    numrepet++;


                }
            }
            else if (!needtime && timer >= 6f)
            {
                GenerateNum();
                needtime = true;

                timer = 0;
                challen[14].SetActive(true);

                challen[14].GetComponent<blockgroup>().timer = 0;

                challen[14].transform.position = Spawner.position;
                selected = challen[14];
                timer = 0;
                numrepet++;



            }
        }

        if (numbar == 15)
        {


            // Index 15 waits 12 when needtime is set and 8 otherwise, and sets needtime on both
            // paths.
            if (needtime)
            {
                if (timer >= 12f)
                {


                    GenerateNum();
                    needtime = true;
                    timer = 0;
                    challen[15].SetActive(true);
                    challen[15].GetComponent<blockgroup>().timer = 0;

                    challen[15].transform.position = Spawner.position;

                    selected = challen[15];
                    timer = 0;
                    numrepet++;


                }
            }
            else if (!needtime && timer >= 8f)
            {
                GenerateNum();

                needtime = true;
                timer = 0;
                challen[15].SetActive(true);
                challen[15].GetComponent<blockgroup>().timer = 0;

                challen[15].transform.position = Spawner.position;
                selected = challen[15];
                timer = 0;
                numrepet++;




            }
        }


        if (numbar == 16)
        {


            // Index 16 uses the same waits as index 15, 12 or 8, and also sets needtime.
            if (needtime)
            {
                if (timer >= 12f)
                {


                    GenerateNum();
                    needtime = true;
                    timer = 0;
                    challen[16].SetActive(true);
                    challen[16].GetComponent<blockgroup>().timer = 0;

                    challen[16].transform.position = Spawner.position;

                    selected = challen[16];
                    timer = 0;
                    numrepet++;


                }
            }
            else if (!needtime && timer >= 8f)
            {
                GenerateNum();
                needtime = true;
                timer = 0;
                challen[16].SetActive(true);
                challen[16].GetComponent<blockgroup>().timer = 0;

                challen[16].transform.position = Spawner.position;
                selected = challen[16];
                timer = 0;
                numrepet++;




            }
        }
        else if (numbar == 17)
        {



            // Index 17 waits 6, or 9.5 when needtime is set, and clears needtime on the long path.
            if (!needtime && timer >= 6f)
            {

                GenerateNum();



                challen[17].transform.position = Spawner.position;

                challen[17].GetComponent<blockgroup>().timer = 0;

                challen[17].SetActive(true);
                selected = challen[17];
                timer = 0;
                numrepet++;




            }

            if (needtime)
            {
                if (timer >= 9.5f)
                {


                    GenerateNum();
                    needtime = false;
                    challen[17].transform.position = Spawner.position;

                    challen[17].GetComponent<blockgroup>().timer = 0;

                    challen[17].SetActive(true);
                    selected = challen[17];
                    timer = 0;
                    numrepet++;


                }
            }


        }

        else if (numbar == 18)
        {
            // Index 18 waits 6, or 9.5 when needtime is set, and clears needtime on the long path.
            if (!needtime && timer >= 6f)
            {
                GenerateNum();


                challen[18].transform.position = Spawner.position;

                challen[18].GetComponent<blockgroup>().timer = 0;

                challen[18].SetActive(true);
                selected = challen[18];
                timer = 0;
                numrepet++;




            }


            if (needtime)
            {
                if (timer >= 9.5f)
                {


                    GenerateNum();
                    needtime = false;
                    challen[18].transform.position = Spawner.position;

                    challen[18].GetComponent<blockgroup>().timer = 0;

                    challen[18].SetActive(true);
                    selected = challen[18];
                    timer = 0;
                    numrepet++;


                }
            }





        }

        if (numbar == 19)
        {


            // Index 19 waits 12 when needtime is set and 8 otherwise, and sets needtime on both
            // paths.
            if (needtime)
            {
                if (timer >= 12f)
                {
                    GenerateNum();
                    needtime = true;
                    timer = 0;
                    challen[19].SetActive(true);
                    challen[19].GetComponent<blockgroup>().timer = 0;

                    challen[19].transform.position = Spawner.position;

                    selected = challen[19];
                    timer = 0;
                    numrepet++;


                }
            }
            else if (!needtime && timer >= 8f)
            {
                GenerateNum();

                needtime = true;
                timer = 0;
                challen[19].SetActive(true);

                challen[19].GetComponent<blockgroup>().timer = 0;


                challen[19].transform.position = Spawner.position;

                selected = challen[19];
                timer = 0;
                numrepet++;



            }
        }


        else if (numbar == 20)
        {
            // Index 20 waits 6, or 9.5 when needtime is set, and clears needtime on the long path.
            if (!needtime && timer >= 6f)
            {
                GenerateNum();


                challen[20].transform.position = Spawner.position;

                challen[20].GetComponent<blockgroup>().timer = 0;

                challen[20].SetActive(true);
                selected = challen[20];
                timer = 0;
                numrepet++;


            }


            if (needtime)
            {
                if (timer >= 9.5f)
                {


                    GenerateNum();
                    needtime = false;
                    challen[20].transform.position = Spawner.position;

                    challen[20].GetComponent<blockgroup>().timer = 0;

                    challen[20].SetActive(true);
                    selected = challen[20];
                    timer = 0;
                    numrepet++;

                }
            }


        }

        else if (numbar == 21)
        {
            // Index 21 waits 6, or 9.5 when needtime is set, and clears needtime on the long path.
            if (!needtime && timer >= 6f)
            {
                GenerateNum();


                challen[21].transform.position = Spawner.position;

                challen[21].GetComponent<blockgroup>().timer = 0;

                challen[21].SetActive(true);
                selected = challen[21];
                timer = 0;
                numrepet++;


            }

            if (needtime)
            {
                if (timer >= 9.5f)
                {


                    GenerateNum();
                    needtime = false;
                    challen[21].transform.position = Spawner.position;

                    challen[21].GetComponent<blockgroup>().timer = 0;

                    challen[21].SetActive(true);
                    selected = challen[21];
                    timer = 0;
                    numrepet++;

                }
            }



        }
        // Every 15 points of tempscore become one coin, with the coin sound played through the
        // player's AudioSource. Only one conversion happens per frame; for example, a tempscore of
        // 31 yields coins over two frames and leaves 1.
        if(tempscore>=15)
        {
            money++;
            player.GetComponent<AudioSource>().PlayOneShot(ballsc.coin);
            tempscore -= 15;
        }

        // Moves every object tagged moveo along its local x axis by a fixed step each frame. The
        // step has no deltaTime factor.
        foreach (GameObject t in GameObject.FindGameObjectsWithTag("moveo"))
        {
            t.transform.Translate(-0.0825f, 0, 0);
        }
    }
    /// <summary>
    /// Gathers the user IDs from the loaded scores, requests their profiles and logs the summary
    /// message.
    /// </summary>
    internal void LoadUsersAndDisplay(ILeaderboard lb)
    {
        List<string> userIds = new List<string>();
        foreach (IScore score in lb.scores)
        {
            userIds.Add(score.userID);
        }
        // The callback does not use the loaded users; it only logs the board title and the number
        // of scores.
        Social.LoadUsers(userIds.ToArray(), (users) => {
            Debug.Log("Leaderboard loading: " + lb.title + " count = " +
                lb.scores.Length);
        });
       
    }
}
