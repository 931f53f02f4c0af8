/*
 * Runs the player pawn: it reads the joystick from the GameManager on the same object, turns and
 * moves the player, and handles attacks, eating and jumping through public methods. Health, energy
 * and food are loaded from gm.playerInfo in Awake, drained in Update and shown on the bars each
 * frame. Two countdowns, eatf and attackf, lock out other actions while they run; AnimUpdate
 * counts them down and turns animstate into an animation clip. PlayerAttack and CatEvents act on
 * whatever PlayerTriggerCollider last touched. When the current level's goal is reached, WINWIN
 * saves the stats and calls gm.Win.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {
    /// <summary>
    /// Lets the punch crossfade start only once per attack. AnimUpdate clears it when the clip
    /// starts and sets it again once attackf has run out.
    /// </summary>
    private bool canAttackFlag = true;

    public GameObject player;
    public GameObject textMesh;
    public GameObject goPeep;
    public GameObject[] mouseNodes;
    public GameObject BotMouse;
    public float runSpeed = 0;
    public float turnSpeed = 0;
    public float attackSpeed = 0;
    public float jumpSpeed = 0;
    public Transform trJump;
    public Transform trForward;
    public Transform trCenter;
    public Transform trPeep;

    public int healthMax = 0;
    public int healthCurrent = 0;
    public int energyMax = 0;
    public int energyCurrent = 0;
    public int foodMax = 0;
    public int foodCurrent = 0;

    public int counter_Mogil = 0;
    public int counter_EmoKill = 0;
    public int counter_PoliceButt = 0;
    public int counter_PeopleButt = 0;
    public int counter_HippieKill = 0;
    public int counter_PeopleKill = 0;
    public int counter_CrashHydrant = 0;
    public int counter_CrashGraves = 0;
    public int counter_CabbageEat = 0;

    public Bar barHealth;
    public Bar barEnergy;
    public Bar barFood;
    public Bar barHealthE;
    public Bar barEnergyE;
    public Bar barFoodE;

    public Text counterXP;
    public Text counterLEVEL;
    public Text winXP;
    public Text evolveXP;

    public int PPL = 1;

    /// <summary>
    /// eatf and attackf are seconds left of an eat or an attack; they start from eattimer (1) and
    /// attacktimer (0.5), set in Awake.
    /// </summary>
    public bool inair = false;
    public float eattimer = 0;
    public float eatf = 0;

    public float attacktimer = 0;
    public float attackf = 0;

    public PlayerDownController PFC;
    public PlayerDownController PDC;
    public PlayerTriggerCollider PTC;
    public GameObject btnFood;


    //Cube Cat Counters
    [Header("Cube Cat Counters")]
    public int counterMouse = 0;
    public int counterMouseEat = 0;
    public int counterDog = 0;
    public int counterMilk = 0;
    public int counterVase = 0;
    public int counterBook = 0;
    public int counterTV = 0;
    public int counterCoin = 0;
    public int counterTapki = 0;

    public Animation anim;

    /// <summary>
    /// Clip codes used by AnimUpdate: 0 "barking", 1 "run", 2 "attack" (jump), 3 "hit" (eating), 4
    /// "A_punch_R", 5 "walk" played in reverse.
    /// </summary>
    public int animstate = 0;

    public Text TEXTMISS;

    private GameManager gm;
    /// <summary>
    /// Seconds since food last dropped; reset every 6 seconds in Update.
    /// </summary>
    private float t = 0f;
    private int lvl = 0;
    private int tutortextcount = 0;

    public GameObject textmission;

    private GameObject botMouse;
    /// <summary>
    /// Spawned mice still alive. SpawnMice stops at 4, and eating a food object whose name starts
    /// "Bo" frees a slot.
    /// </summary>
    public int cms = 0;
    /// <summary>
    /// Seconds left of the jump animation. PlayerJump sets it to 0.7 and the end of Update counts
    /// it down.
    /// </summary>
    public float trjmp = 0;
    private float tpeep = 0;

    private GameObject gpeep;

    /// <summary>
    /// Looks the object up by name on every call; the named object must carry an AudioSource.
    /// </summary>
    public void SoundPlay(string s) {
        GameObject.Find(s).GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Spends XP to raise an evolve bar by 5, unless that bar is already at its maximum: health
    /// costs 50, energy 20 and food 100. For example, 120 XP spent on food leaves 20. The new value
    /// is written to playerInfo. An unknown string changes nothing but still refreshes the XP text.
    /// </summary>
    public void BuyXP(string s) {
        if (s == "health") {
            if (gm.playerInfo.XP >= 50 && barHealthE.pcur != barHealthE.pmax) {
                gm.playerInfo.XP -= 50;
                barHealthE.SetCurrent(barHealthE.pcur+5);
                gm.playerInfo.PHEALTH = barHealthE.pcur;
            } 
        }
        if (s == "energy") {
            if (gm.playerInfo.XP >= 20 && barEnergyE.pcur != barEnergyE.pmax) {
                gm.playerInfo.XP -= 20;
                barEnergyE.SetCurrent(barEnergyE.pcur + 5);
                gm.playerInfo.PENERGY = barEnergyE.pcur;
            }
        }
        if (s == "food") {
            if (gm.playerInfo.XP >= 100 && barFoodE.pcur != barFoodE.pmax) {
                gm.playerInfo.XP -= 100;
                barFoodE.SetCurrent(barFoodE.pcur + 5);
                gm.playerInfo.PFOOD = barFoodE.pcur;
            }
        }
        evolveXP.text = "XP "+gm.playerInfo.XP;
    }

    void Awake() {
        mouseNodes = GameObject.FindGameObjectsWithTag("mouseNode");
        trPeep = GameObject.Find("PeeP").GetComponent<Transform>();

        // GetComponent needs a GameManager on this same object, and LoadPlayerData must run before
        // playerInfo is read below.
        gm = GetComponent<GameManager>();
        animstate = 0;
        eattimer = 1f;
        attacktimer = 0.5f;
        barHealth.SetMax(healthMax);
        barEnergy.SetMax(energyMax);
        barFood.SetMax(foodMax);




        gm.LoadPlayerData();


        healthCurrent = gm.playerInfo.PHEALTH;
        energyCurrent = gm.playerInfo.PENERGY;
        foodCurrent = gm.playerInfo.PFOOD;
        gm.playerInfo.XP = 0;
        PPL = gm.playerInfo.PLEVEL;



        // PPL has already been copied, so only the saved level is raised to at least 1.
        if (gm.playerInfo.PLEVEL <= 1) {
            gm.playerInfo.PLEVEL = 1;
        }

        // A save with no health left is revived at 25 of each stat and costs one level, down to no
        // lower than 1: level 3 becomes 2, and level 1 stays 1.
        if (healthCurrent <= 0) {
            gm.playerInfo.PHEALTH = 25;
            gm.playerInfo.PENERGY = 25;
            gm.playerInfo.PFOOD = 25;

            healthCurrent = gm.playerInfo.PHEALTH;
            energyCurrent = gm.playerInfo.PENERGY;
            foodCurrent = gm.playerInfo.PFOOD;

            gm.playerInfo.PLEVEL--;
            if (gm.playerInfo.PLEVEL <= 1) {
                gm.playerInfo.PLEVEL = 1;
            }
        }

        barHealth.SetCurrent(healthCurrent);
        barEnergy.SetCurrent(energyCurrent);
        barFood.SetCurrent(foodCurrent);
        gm.playerInfo.XP = 0;

        // Mission text for levels 1 to 10. Any other level leaves the text as it is, and TEXTMISS
        // then copies it.
        if (gm.playerInfo.LevelCurrent == 1) {
            textmission.GetComponent<Text>().text = "FIND AND EAT 3 BONES";
        }
        if (gm.playerInfo.LevelCurrent == 2) {
            textmission.GetComponent<Text>().text = "CRASH 3 VASE";
        }
        if (gm.playerInfo.LevelCurrent == 3) {
            textmission.GetComponent<Text>().text = "FIND AND EAT 6 BONES";
        }
        if (gm.playerInfo.LevelCurrent == 4) {
            textmission.GetComponent<Text>().text = "FIND AND EAT 8 MOUSES";
        }
        if (gm.playerInfo.LevelCurrent == 5) {
            textmission.GetComponent<Text>().text = "CRASH 2 TV";
        }
        if (gm.playerInfo.LevelCurrent == 6) {
            textmission.GetComponent<Text>().text = "FIND 40 COINS";
        }
        if (gm.playerInfo.LevelCurrent == 7) {
            textmission.GetComponent<Text>().text = "FIND AND EAT 10 BONES";
        }
        if (gm.playerInfo.LevelCurrent == 8) {
            textmission.GetComponent<Text>().text = "SMASH 6 BOOKS";
        }
        if (gm.playerInfo.LevelCurrent == 9) {
            textmission.GetComponent<Text>().text = "FIND AND EAT 100 MOUSE";
        }
        if (gm.playerInfo.LevelCurrent == 10) {
            textmission.GetComponent<Text>().text = "YOU MUST SURVIVE!";
            GameObject.Find("btnMis").SetActive(false);
        }

        TEXTMISS.text = textmission.GetComponent<Text>().text;

        // The tutorial panel is kept only on level 1.
        if (gm.playerInfo.LevelCurrent != 1) {
            Destroy(GameObject.Find("TUTOR1"));
        } else tutortextcount = 1;
    }

    /// <summary>
    /// Every 0.7 s this flattens trForward to depth 0.02. Update puts it back to 0.5 on the next
    /// frame, so the thin shape lasts only briefly.
    /// </summary>
    System.Collections.IEnumerator ShrinkForward(float t) {
        for (; ; ) {
            yield return new WaitForSeconds(t);
            trForward.localScale = new Vector3(0.5f, 0.4f, 0.02f);
        }
    }

    /// <summary>
    /// Every 17 s this adds a mouse at a randomly chosen mouse node while fewer than 4 are alive.
    /// </summary>
    System.Collections.IEnumerator SpawnMice(float t) {
        for (; ; ) {
            yield return new WaitForSeconds(t);

            if (cms < 4) {
                botMouse = Instantiate(BotMouse);
                botMouse.transform.position = mouseNodes[Random.Range(0, mouseNodes.Length)].transform.position;
                cms++;
            }

        }
    }


    /// <summary>
    /// Both coroutines run for the life of this object. Level 1 starts paused for the tutorial.
    /// </summary>
    void Start() {
        StartCoroutine(ShrinkForward(0.7f));
        StartCoroutine(SpawnMice(17f));

        if (gm.playerInfo.LevelCurrent == 1) {
            gm.ChangeState("Pause");
        }
    }

    public int GetXP() {
        return gm.playerInfo.XP;
    }

    public void SetXP(int x) {
        gm.playerInfo.XP = x;
    }

    public int GetPLEVEL() {
        return gm.playerInfo.PLEVEL;
    }

    public void SetPLEVEL(int x) {
        gm.playerInfo.PLEVEL = x;
    }

    /// <summary>
    /// Integer division: 57 XP gives level 5.
    /// </summary>
    public void UpdateXP() {
        SetPLEVEL(GetXP() / 10);
    }

    //Rotate player
    public void RotatePlayer() {

        // When the stick has no forward push and no action is running, a small sideways push
        // (under 0.6) shows idle and a larger one shows the reversed walk for turning in place.
        if (eatf == 0 && attackf == 0 && Mathf.Abs(gm.JoyPos.y) < 0.1f) {
            if (Mathf.Abs(gm.JoyPos.x) < 0.6f) {
                animstate = 0;
            } else {
                animstate = 5;
            }
        }

        // The turn runs even during an action, and it is not scaled by Time.deltaTime, so it is
        // applied once per frame.
        player.transform.Rotate(0, gm.JoyPos.x * turnSpeed * 1.7f, 0, Space.Self);
    }

    //Move player
    public void MovePlayer() {

        if (eatf == 0 && attackf == 0) {
            // The run clip starts above 0.2, but any forward push moves the player.
            if (gm.JoyPos.y > 0.2f) {
                animstate = 1;
            }

            if (gm.JoyPos.y > 0) {

                // Forward movement stops while PFC reports contact. The extra translate pushes the
                // player down slightly.
                if (!PFC.inCol) {
                    player.transform.Translate(transform.forward * runSpeed * Time.deltaTime * gm.JoyPos.y);
                    player.transform.Translate(0, -0.1f * Time.deltaTime, 0);
                }
            } else if (gm.JoyPos.y < 0) {
                animstate = 5;
                // Moving backwards uses half speed.
                player.transform.Translate(transform.forward * runSpeed * Time.deltaTime * gm.JoyPos.y / 2);
            }
        }
    }

    //Attack player
    public void PlayerAttack() {


        // Runs only when no eat or attack is in progress. Random.Range(1, 6) yields 1 to 5, so 1
        // attack in 5 costs 2 energy, and energy is kept at 0 or above. attackf is set at once, so
        // the attackf > 0.2 tests below pass with the default 0.5.
        if (eatf == 0 && attackf == 0) {
            bool flag = false;
            if (Random.Range(1, 6) == 2) {
                energyCurrent -= 2;
            }
            if (energyCurrent < 0) {
                energyCurrent = 0;
            }
            attackf = attacktimer;
            Debug.Log(PTC.coltag + attackf);
            if (attackf > 0.2f && PTC.coltag == "dog") {
                if (PTC.colobj != null) {
                    PTC.colobj.GetComponent<BotController>().healthCurrent -= 5;
                }
                flag = true;
            }
            if (attackf > 0.2f && PTC.coltag == "rat") {
                if (PTC.colobj != null) {
                    PTC.colobj.GetComponent<BotController>().healthCurrent -= 5;
                }
                flag = true;
            }
            if (attackf > 0.2f && PTC.coltag == "bird") {
                if (PTC.colobj != null) {
                    PTC.colobj.GetComponent<BotController>().healthCurrent -= 5;
                }
                flag = true;
            }
            // For a ManAI with health left, the hit gives 50 XP, and police or dog types give
            // another 50. A police officer hit for the first time adds 1 to both butt counters and
            // gets 100 XP and state 2. An ordinary person adds to counter_PeopleButt once, gets
            // state 1 and loses 5 health.
            if (attackf > 0.2f && PTC.coltag == "ai_man") {
                if (PTC.colobj != null) {
                    if (PTC.colobj.GetComponent<ManAI>().healthCurrent > 0) {
                        flag = true;
                        Debug.Log(PTC.colobj.GetComponent<ManAI>().healthCurrent);
                        Debug.Log("fight with man!");
                        if (PTC.colobj.GetComponent<ManAI>().typeName != "dog" && PTC.colobj.GetComponent<ManAI>().typeName != "police") {
                            if (PTC.colobj.GetComponent<ManAI>().butterNum == 0) {
                                counter_PeopleButt++;
                                PTC.colobj.GetComponent<ManAI>().butterNum++;
                            }
                        }
                        gm.playerInfo.XP += 50;
                        PTC.colobj.GetComponent<ManAI>().headButted++;
                        if (PTC.colobj.GetComponent<ManAI>().typeName == "police") {
                            GameObject.Find("soundOuch").GetComponent<AudioSource>().Play();
                            if (PTC.colobj.GetComponent<ManAI>().butterNum == 0) {
                                PTC.colobj.GetComponent<ManAI>().butterNum++;
                                counter_PoliceButt++;
                                counter_PeopleButt++;
                            }
                            PTC.colobj.GetComponent<ManAI>().SetState(2);
                            gm.playerInfo.XP += 50;
                        } else if (PTC.colobj.GetComponent<ManAI>().typeName == "dog") {
                            PTC.colobj.GetComponent<ManAI>().SetState(2);
                            gm.playerInfo.XP += 50;
                        } else {
                            PTC.colobj.GetComponent<ManAI>().SetState(1);
                            PTC.colobj.GetComponent<ManAI>().healthCurrent -= 5;
                        }
                    }
                }
                SoundPlay("soundKick");
                flag = true;
            }
            // Both crash tags pass the hit to the object's MissionCounter.
            if (attackf > 0.2f && PTC.coltag == "crash_t2") {
                if (PTC.colobj != null) {
                    PTC.colobj.GetComponent<MissionCounter>().GoatButt();
                }
                flag = true;
            }
            if (attackf > 0.2f && PTC.coltag == "crash_t1") {
                if (PTC.colobj != null) {
                    PTC.colobj.GetComponent<MissionCounter>().GoatButt();
                }
                flag = true;
            }
            if (attackf > 0.2f && PTC.colobj != null) {
                flag = true;
            }

            animstate = 4;
        }
    }

    //Food player
    public void PlayerFood() {

        // btnFood is only active while CatEvents sees food in the trigger, so eating needs food in
        // reach.
        if (btnFood.activeSelf && eatf == 0 && attackf == 0) {
            animstate = 3;
            eatf = eattimer;
        }
    }

    //Jump player
    public void PlayerJump() {

        // A jump needs ground contact from PDC. It costs 1 energy and sets velocity toward trJump,
        // scaled by jumpSpeed × 1.3.
        if (PDC.inCol && eatf == 0 && attackf == 0) {
            animstate = 2;
            SoundPlay("soundJump");
            energyCurrent--;
            trjmp = 0.7f;
            player.GetComponent<Rigidbody>().velocity = (trJump.position - player.transform.position) * jumpSpeed * 1.3f;
        }
    }

    /// <summary>
    /// Runs every frame after AnimUpdate. When eatf is above 0.2, which happens from the first
    /// frame after PlayerFood, the food is consumed: "food" gives health +2, energy +5 and food
    /// +10, while "foodr" gives health +5 instead.
    /// </summary>
    public void CatEvents() {
        if (PTC.coltag == "food" && PTC.colobj != null) {
            btnFood.SetActive(true);
            if (eatf > 0.2f) {
                healthCurrent += 2;
                energyCurrent += 5;
                foodCurrent += 10;
                Destroy(PTC.colobj);
                btnFood.SetActive(false);


                // Destroy takes effect at the end of the frame, so the name can still be read
                // here. Names starting "Mi" count as milk and names starting "Bo" count as mice.
                if (PTC.colobj.name == "MedKit") {
                    SoundPlay("soundHealth");
                } else {

                    if (PTC.colobj.name[0] == 'M' && PTC.colobj.name[1] == 'i') {
                        counterMilk++;
                    }

                    if (PTC.colobj.name[0] == 'B' && PTC.colobj.name[1] == 'o') {
                        counterMouse++;
                        Debug.Log("Mouses:" + counterMouse);
                        cms--;
                    }

                    SoundPlay("soundEat");
                }
            }
        } else
        if (PTC.coltag == "foodr" && PTC.colobj != null) {
            btnFood.SetActive(true);
            if (eatf > 0.2f) {
                counterMouseEat++;
                healthCurrent += 5;
                energyCurrent += 5;
                foodCurrent += 10;
                Destroy(PTC.colobj);
                btnFood.SetActive(false);
            }
        } else {
            btnFood.SetActive(false);
        }
    }

    /// <summary>
    /// Counts both timers down to 0. While attackf is still positive, animstate is forced to 4.
    /// </summary>
    public void AnimUpdate() {
        //EatResult
        eatf -= Time.deltaTime;
        if (eatf < 0) {
            eatf = 0;
        }

        attackf -= Time.deltaTime;
        if (attackf < 0) {
            attackf = 0;
            canAttackFlag = true;

        } else {
            animstate = 4;

        }

        //anim normal speed
        foreach (AnimationState state in anim) {
            state.speed = 1.0F;
        }

        //Jump anim reverse speed
        if (trjmp > 0) {
            animstate = 2;
            foreach (AnimationState state in anim) {
                state.speed = -0.5f;
            }
        }

        if (animstate == 0 && canAttackFlag == true) {
            anim.CrossFade("barking", 0.3f);
        }

        if (animstate == 1) {
            anim.CrossFade("run", 0.3f);
        }

        if (animstate == 2) {
            anim.CrossFade("attack", 0.3f);
        }

        if (animstate == 3) {
            anim.CrossFade("hit", 0.3f);
        }

        // Starts the punch once per attack; canAttackFlag blocks a restart until attackf reaches
        // 0.
        if (animstate == 4 && canAttackFlag == true && attackf > 0) {
            anim.CrossFade("A_punch_R", 0.3f);
            canAttackFlag = false;
        }

        if (animstate == 5) {
            foreach (AnimationState state in anim) {
                state.speed = -1.0F;
            }
            anim.CrossFade("walk", 0.3f);
        }
    }

    /// <summary>
    /// Copies the current bar values into the evolve bars and playerInfo, hides the game menu and
    /// shows the XP before calling gm.Win.
    /// </summary>
    public void WINWIN() {
        barHealthE.SetCurrent(barHealth.pcur);
        barEnergyE.SetCurrent(barEnergy.pcur);
        barFoodE.SetCurrent(barFood.pcur);
        gm.playerInfo.PHEALTH = barHealth.pcur;
        gm.playerInfo.PENERGY = barEnergy.pcur;
        gm.playerInfo.PFOOD = barFood.pcur;
        gm.playerInfo.XP = GetXP();

        SoundPlay("soundWin");

        GameObject.Find("GameMenu").SetActive(false);

        winXP.text = "XP " + GetXP();
        evolveXP.text = "XP " + GetXP();

        gm.playerInfo.XP = GetXP();
        gm.Win();
    }

    /// <summary>
    /// Does nothing outside the Play state. AnimUpdate runs before CatEvents, so an eat started
    /// last frame is finished this frame.
    /// </summary>
    void Update() {


        if (gm.gameState == GameManager.GameState.Play) {
            if (attackf > 0) {
                Debug.Log("peep");
                tpeep -= Time.deltaTime;
                if (tpeep < 0f) {
                    // While attacking, one particle is spawned every 0.1 s, tilted by -7 to 6
                    // degrees on each axis and scaled between 0.02 and 0.05.
                    tpeep = 0.1f;
                    gpeep = Instantiate(goPeep, trPeep.position, trPeep.rotation);
                    gpeep.transform.Rotate(Random.Range(-7, 7), Random.Range(-7 , 7), Random.Range(-7 , 7));
                    float rnd = Random.Range(0.02f, 0.05f);
                    gpeep.transform.localScale = new Vector3(rnd, rnd, rnd);
                }
            }
            // On frames 1, 201, 401 and so on, there is a 1 in 6 chance to bark.
            if (Time.frameCount % 200 == 1) {
                if (Random.Range(1, 7) == 3) {
                    SoundPlay("soundDog");
                }
            }

            t += Time.deltaTime;
            // Food drops by 1 every 6 s. Once it reaches 0, each further tick costs 1 health: food
            // 2 reaches 0 after 12 s and then takes 1 health.
            if (t > 6f) {
                t = 0;
                foodCurrent--;
                if (foodCurrent <= 0) {
                    healthCurrent--;
                    foodCurrent = 0;
                }
            }

            barHealth.SetCurrent(healthCurrent);
            barEnergy.SetCurrent(energyCurrent);
            barFood.SetCurrent(foodCurrent);
            counterXP.text = gm.playerInfo.XP.ToString();
            counterLEVEL.text = gm.playerInfo.PLEVEL.ToString();


            // The joystick backdrop becomes invisible while the stick is centered.
            if (gm.JoyPos.x == 0 && gm.JoyPos.y == 0) {
                GameObject.Find("SingleJoyBack").GetComponent<GUITexture>().color = new Color(1, 1, 1, 0);
            } else {
                GameObject.Find("SingleJoyBack").GetComponent<GUITexture>().color = new Color(1, 1, 1, 0.1f);
            }



            AnimUpdate();
            CatEvents();
            // RotatePlayer is skipped when x is 0, so a purely forward push leaves animstate to
            // MovePlayer.
            if (gm.JoyPos.x < 0) {
                RotatePlayer();
            } else if (gm.JoyPos.x > 0) {
                RotatePlayer();
            }
            MovePlayer();



            if (gm.JoyPos.y == 0 && gm.JoyPos.x == 0 && eatf == 0) {
                animstate = 0;
            }

            // Speed grows with energy: 0 energy gives 0.4 and 30 gives 0.9.
            runSpeed = energyCurrent / 60f + 0.4f;

            // Each frame has a 1 in 280 chance to regain 1 energy.
            if (Random.Range(0, 280) == 123) {
                energyCurrent++;
            }

            // On death, both the save and the live stats go back to 25 before gm.Lose.
            if (healthCurrent <= 0) {
                gm.playerInfo.PHEALTH = 25;
                gm.playerInfo.PENERGY = 25;
                gm.playerInfo.PFOOD = 25;

                healthCurrent = 25;
                foodCurrent = 25;
                energyCurrent = 25;

                gm.Lose();
            }


            // Undoes the thin scale set by ShrinkForward.
            trForward.localScale = new Vector3(0.5f, 0.4f, 0.5f);
            // Keeps only the yaw, so the player stays upright.
            player.transform.rotation = Quaternion.Euler(0, player.transform.rotation.eulerAngles.y, 0);
            player.transform.rotation = Quaternion.Euler(0, player.transform.rotation.eulerAngles.y, 0);

            // Each level checks one counter: levels 1, 3 and 7 need 3, 6 and 10 milk; level 4
            // needs 8 mice, level 9 needs 100 and level 10 needs 5000.
            if (gm.playerInfo.LevelCurrent == 1) {
                if (counterMilk >= 3) {
                    WINWIN();
                }
            }
            else if (gm.playerInfo.LevelCurrent == 2) {
                if (counterVase >= 3) {
                    WINWIN();
                }
            }
            else if (gm.playerInfo.LevelCurrent == 3) {
                if (counterMilk >= 6) {
                    WINWIN();
                }
            }
            else if (gm.playerInfo.LevelCurrent == 4) {
                if (counterMouse >= 8) {
                    WINWIN();
                }
            }
            else if (gm.playerInfo.LevelCurrent == 5) {
                if (counterTV >= 2) {
                    WINWIN();
                }
            }
            else if (gm.playerInfo.LevelCurrent == 6) {
                if (counterCoin >= 40) {
                    WINWIN();
                }
            }
            else if (gm.playerInfo.LevelCurrent == 7) {
                if (counterMilk >= 10) {
                    WINWIN();
                }
            }
            else if (gm.playerInfo.LevelCurrent == 8) {
                if (counterBook >= 6) {
                    WINWIN();
                }
            }
            else if (gm.playerInfo.LevelCurrent == 9) {
                if (counterMouse >= 100) {
                    WINWIN();
                }
            }
            else if (gm.playerInfo.LevelCurrent == 10) {
                if (counterMouse >= 5000) {
                    WINWIN();
                }
            }


            if (trjmp > 0) {
                trjmp -= Time.deltaTime;
            } else {
                trjmp = 0;
            }
        }
    }
}
