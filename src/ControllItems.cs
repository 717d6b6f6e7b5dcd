/*
 * Each frame, the player-side component casts a ray from RaycastTransform and reads the tag of the
 * object it hits. It uses that tag to show or hide prompt texts and the ButVzat button. It stores
 * the tag in ThisRay and the hit object in KustEmpty or KachelEmpty, and the UI handlers
 * ButtonVzat, ButtonOtpustit, OnButRes and OnSetPrefab later act on those stored values. The
 * string InHands records what the player holds and gates every pick-up and drop. GoSleep writes
 * the player pose and every object tagged Swing, Ba1 and Bat2 to PlayerPrefs, and Start reads them
 * back and instantiates prefabs. Score and Sleep live on a sibling SleepPlayer component, and
 * jumpForce on FP_Controller is held at 0 while some items are in hand and set back to 5 on drop.
 */
using UnityEngine;

public class ControllItems : MonoBehaviour
{
    /// <summary>
    /// Meshok is the held copy: it is shown on pickup and hidden on drop, and a MeshokPrefab copy
    /// is spawned at its pose when it is dropped.
    /// </summary>
    public GameObject Meshok;
    public GameObject Nozhici;
    public GameObject Grabli;
    public GameObject Kosilka;
    public GameObject MeshokPrefab;

    /// <summary>
    /// The table copies are always toggled opposite to Grabli and Nozhici in the swap code, so
    /// exactly one of each pair is meant to be visible.
    /// </summary>
    public GameObject GrabliTable;
    public GameObject NozniciTable;

    /// <summary>
    /// These prompt overlays are driven by the raycast block in Update; TextSleep is used when
    /// SleepPlayer.Sleep is 70 or more.
    /// </summary>
    public GameObject TextNoznici;
    public GameObject TextGrabli;
    public GameObject TextCutKust;
    public GameObject TextTake;
    public GameObject TextZan;
    public GameObject TextSleep;

    /// <summary>
    /// Disabled while Kosilka is parented to ParentKosilka and re-enabled on drop, so the ray can
    /// hit the mower again only once it is on the ground.
    /// </summary>
    public BoxCollider BoxColliderKosilka;

    public Transform ParentKosilka;

    public GameObject ButVzat;//кнопка взятия КАСА, МЕШОК, КОСИЛКА и т.д
    public GameObject ButOtpus;//кнопка отпускания КАСА, МЕШОК, КОСИЛКА и т.д
    public GameObject ParentSleep;//кнопка спать

    public GameObject ButtonRes;//кнопка отпустить кнопку resources - Наступить на траву

    public Transform RaycastTransform;//дальность луча, направленные из камеры
    /// <summary>
    /// Filled by Physics.Raycast in every Update; the Meshok branch of ButtonVzat destroys
    /// hit.collider's object, so it acts on whatever the latest frame's ray hit.
    /// </summary>
    private RaycastHit hit;//получение данных с луча
    public float Distance;//дистанция длины луча

    /// <summary>
    /// Set to 1 on a Kosilka pickup and cleared by InvokeSb 0.5 s later; the F-key pickup path in
    /// Update refuses to run while it is 1.
    /// </summary>
    int kosilkaLock;

    /// <summary>
    /// Written only inside the tag branches of Update and kept when the ray hits nothing or an
    /// unmatched tag, so ButtonVzat acts on the most recent matched tag.
    /// </summary>
    public string ThisRay;//получения тэга объекта

    public SetVarAzureSky setVarAzureSky;

    /// <summary>
    /// Last collider hit with tag grass; its parent must carry a Kust component, because Update
    /// calls OnDisableKust on it when a cut finishes.
    /// </summary>
    GameObject KustEmpty;
    public Animation AnimtionNoz;
    public AnimationClip ClipRes;
    bool GoRes; // запуск анимации кнопки в руке ножницы (вырезать кусты)
    int sleepButtonAllowed;
    public GameObject PlayerChild;
    
    /// <summary>
    /// The values compared in this class are "None", "Noznici", "Grabli", "Meshok" and "Kosilka",
    /// matched case-sensitively; the start value makes the Table branch treat Nozhici as held.
    /// </summary>
    public string InHands = "Noznici"; // то что передал игроку в руки персонаж NONE = пусто, MESHOK - мешок, ETC...
    /// <summary>
    /// While true, Update drains SleepPlayer.Sleep, and ButtonOtpustit's first block is what clears
    /// it.
    /// </summary>
    public bool IsSwing;//запуск анимации на всех качелях
    public GameObject PrefabKachel;
    public GameObject PrefabBat1;
    public GameObject PrefabBat2;
    //===================
    public CheskerColor cheskerColorSwing;
    public CheskerColor cheskerColorBat1;
    public CheskerColor cheskerColorBat2;

    /// <summary>
    /// Placement previews: while any of these is active, Update shows ButtonSet and skips all
    /// raycast interaction, and OnSetPrefab spawns the matching prefab at the preview's pose.
    /// </summary>
    public GameObject SwingCheskObject;
    public GameObject Bat1CheskObject;
    public GameObject Bat2CheskObject;
    public GameObject ButtonSet;

    /// <summary>
    /// The Swing object the ray last hit; ButtonVzat and ButtonOtpustit read its GetVar camera and
    /// clips, so Update must have set it before either button is used.
    /// </summary>
    GameObject KachelEmpty;

    /// <summary>
    /// Saves each tagged group as a count plus six floats per index, then the player pose, and
    /// finally sets YesSave so that Start restores the pose on the next launch. Example: two Swing
    /// objects write CountSwing=2 and the keys SWposX0..SWrotZ0 and SWposX1..SWrotZ1.
    /// </summary>
    public void GoSleep()//метод сохранения для кнопки спать
    {
        
            //Получаем количество массива объектов
            //Сохранение количества массива объектов в параметр CountSwing
            PlayerPrefs.SetInt("CountSwing", GameObject.FindGameObjectsWithTag("Swing").Length);
            //Сохранение всех координат позиций объектов массива объектов
            int i = 0;
            //перебор всех объектов массива
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Swing"))
            {
                //сохранение координат позиций объекта
                PlayerPrefs.SetFloat("SWposX" + i, obj.transform.position.x);
                PlayerPrefs.SetFloat("SWposY" + i, obj.transform.position.y);
                PlayerPrefs.SetFloat("SWposZ" + i, obj.transform.position.z);
                //сохранение координат вращений объекта
                PlayerPrefs.SetFloat("SWrotX" + i, obj.transform.eulerAngles.x);
                // eulerAngles returns angles in the 0–360 range, so a Y rotation of -90 is stored
                // as 270; Quaternion.Euler in Start rebuilds the same orientation from it.
                PlayerPrefs.SetFloat("SWrotY" + i, obj.transform.eulerAngles.y);
                PlayerPrefs.SetFloat("SWrotZ" + i, obj.transform.eulerAngles.z);
                // i runs from 0 to the count minus one, the same range Start reads back; keys with
                // higher indices left by an earlier, larger save are not read.
                i++;
            }
        //Получаем количество массива объектов
        //Сохранение количества массива объектов в параметр countBa1
        PlayerPrefs.SetInt("countBa1", GameObject.FindGameObjectsWithTag("Ba1").Length);
            //Сохранение всех координат позиций объектов массива объектов
            int i2 = 0;
            //перебор всех объектов массива
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Ba1"))
            {
                //сохранение координат позиций объекта
                PlayerPrefs.SetFloat("Ba1posX" + i2, obj.transform.position.x);
                PlayerPrefs.SetFloat("Ba1posY" + i2, obj.transform.position.y);
                PlayerPrefs.SetFloat("Ba1posZ" + i2, obj.transform.position.z);
                //сохранение координат вращений объекта
                PlayerPrefs.SetFloat("Ba1rotX" + i2, obj.transform.eulerAngles.x);
                PlayerPrefs.SetFloat("Ba1rotY" + i2, obj.transform.eulerAngles.y);
                PlayerPrefs.SetFloat("Ba1rotZ" + i2, obj.transform.eulerAngles.z);
                 i2++;
             }
        //Получаем количество массива объектов
        //Сохранение количества массива объектов в параметр countBa2
        PlayerPrefs.SetInt("countBa2", GameObject.FindGameObjectsWithTag("Bat2").Length);
            //Сохранение всех координат позиций объектов массива объектов
            int i3 = 0;
            //перебор всех объектов массива
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Bat2"))
            {
                 //сохранение координат позиций объекта
                 PlayerPrefs.SetFloat("Ba2posX" + i3, obj.transform.position.x);
                 PlayerPrefs.SetFloat("Ba2posY" + i3, obj.transform.position.y);
                 PlayerPrefs.SetFloat("Ba2posZ" + i3, obj.transform.position.z);
                //сохранение координат вращений объекта
                PlayerPrefs.SetFloat("Ba2rotX" + i3, obj.transform.eulerAngles.x);
                 PlayerPrefs.SetFloat("Ba2rotY" + i3, obj.transform.eulerAngles.y);
                 PlayerPrefs.SetFloat("Ba2rotZ" + i3, obj.transform.eulerAngles.z);
                i3++;
            }
        //========================
        PlayerPrefs.SetFloat("posX", transform.localPosition.x);//сохранение позиции игрока
        PlayerPrefs.SetFloat("posY", transform.localPosition.y);
        PlayerPrefs.SetFloat("posZ", transform.localPosition.z);

        PlayerPrefs.SetFloat("rotX", transform.localEulerAngles.x);//сохранение вращения игрока
        PlayerPrefs.SetFloat("rotY", transform.localEulerAngles.y);
        PlayerPrefs.SetFloat("rotZ", transform.localEulerAngles.z);
        // YesSave=1 makes Start restore the pose and leave sleepButtonAllowed at 0, so the sleep
        // button stays hidden until the player leaves SaveTrig once.
        PlayerPrefs.SetInt("YesSave", 1);
        GetComponent<SleepPlayer>().GoSleep = true;

        ParentSleep.SetActive(false);
        setVarAzureSky.StartSleep();
        // GR and Kust advance their respawn timers by deltaTime times SpeedTime, so at 120 a
        // TimeEnable of 600 passes in 5 real seconds.
        setVarAzureSky.SpeedTime = 120f;

    }
    /// <summary>
    /// Restores the player pose only when YesSave is 1, then instantiates one prefab per saved
    /// Swing, Ba1 and Bat2 entry. On a new game GetInt returns 0 for the missing counts, so none of
    /// the loops runs.
    /// </summary>
    void Start()
    {
        if (PlayerPrefs.GetInt("YesSave") == 1)//загрузка координат позиций и вращения игрока (если уже спал)
        {
            transform.localPosition = new Vector3(PlayerPrefs.GetFloat("posX"), PlayerPrefs.GetFloat("posY"), PlayerPrefs.GetFloat("posZ"));
            transform.localRotation = Quaternion.Euler(PlayerPrefs.GetFloat("rotX"), PlayerPrefs.GetFloat("rotY"), PlayerPrefs.GetFloat("rotZ"));
        }
        else
        {
            sleepButtonAllowed = 1;
        }

        for (int i = 0; i < PlayerPrefs.GetInt("CountSwing"); i++)//загрузка координат позиций и вращения массива качелей
        {
            //считывание координат позиций массива качелей
            Vector3 pos = new Vector3(PlayerPrefs.GetFloat("SWposX" + i), PlayerPrefs.GetFloat("SWposY" + i), PlayerPrefs.GetFloat("SWposZ" + i));
            //считывание координат вращений массива качелей
            Quaternion rt = Quaternion.Euler(PlayerPrefs.GetFloat("SWrotX" + i), PlayerPrefs.GetFloat("SWrotY" + i), PlayerPrefs.GetFloat("SWrotZ" + i));
            // Each index yields one PrefabKachel; for example, CountSwing=2 spawns two instances
            // from the keys ending in 0 and 1.
            Instantiate(PrefabKachel, pos, rt);
        }

        for (int i = 0; i < PlayerPrefs.GetInt("countBa1"); i++)//загрузка координат позиций и вращения массива батутов 1 тип
        {
            //считывание координат позиций массива батутов 1
            Vector3 pos = new Vector3(PlayerPrefs.GetFloat("Ba1posX" + i), PlayerPrefs.GetFloat("Ba1posY" + i), PlayerPrefs.GetFloat("Ba1posZ" + i));
            //считывание координат вращений массива батутов 1
            Quaternion rt = Quaternion.Euler(PlayerPrefs.GetFloat("Ba1rotX" + i), PlayerPrefs.GetFloat("Ba1rotY" + i), PlayerPrefs.GetFloat("Ba1rotZ" + i));
            Instantiate(PrefabBat1, pos, rt);
        }

        for (int i = 0; i < PlayerPrefs.GetInt("countBa2"); i++)//загрузка координат позиций и вращения массива батутов 2 тип
        {
            //считывание координат позиций массива батутов 2
            Vector3 pos = new Vector3(PlayerPrefs.GetFloat("Ba2posX" + i), PlayerPrefs.GetFloat("Ba2posY" + i), PlayerPrefs.GetFloat("Ba2posZ" + i));
            //считывание координат вращений массива батутов 2
            Quaternion rt = Quaternion.Euler(PlayerPrefs.GetFloat("Ba2rotX" + i), PlayerPrefs.GetFloat("Ba2rotY" + i), PlayerPrefs.GetFloat("Ba2rotZ" + i));
            Instantiate(PrefabBat2, pos, rt);
        }
    }

    /// <summary>
    /// Called through Invoke 0.5 s after a Kosilka pickup; clearing the lock allows the F-key
    /// pickup in Update again.
    /// </summary>
    public void InvokeSb()
    {
        kosilkaLock = 0;
    }

    public void ButtonVzat()//взятие предметов при нажатии кнопки А (Сена если в руках мешок, таска если...)
    {
        // The Swing and Musorovoz checks are separate ifs, ahead of the else-if chain for Table,
        // Grabli, Meshok and Kosilka, and each acts only on its own tag value.
        if (ThisRay == "Swing")
        {
            if (InHands == "None" || InHands == "Noznici")
            {
                
                // Mounting switches to the swing's CameraSwing, plays ClipSwing on the swing's
                // Animation and hides PlayerChild until ButtonOtpustit restores it.
                KachelEmpty.GetComponent<GetVar>().CameraSwing.SetActive(true);
                KachelEmpty.GetComponent<Animation>().clip = KachelEmpty.GetComponent<GetVar>().ClipSwing;
                KachelEmpty.GetComponent<Animation>().Play();
                PlayerChild.SetActive(false);
                ButOtpus.SetActive(true);
                ButVzat.SetActive(false);
                IsSwing = true;
                // Appodeal's show is paired with a hide call that uses the same argument when the
                // player dismounts in ButtonOtpustit.
                AppodealAds.Unity.Api.Appodeal.show(8);
            }
            
        }


        // Delivering a held Meshok scores 2 and empties the hands; unlike a drop, no MeshokPrefab
        // copy is spawned.
        if (ThisRay == "Musorovoz" && InHands == "Meshok")
        {
            GetComponent<SleepPlayer>().Score += 2;
            Meshok.SetActive(false);
            ButVzat.SetActive(false);
            GetComponent<FP_Controller>().jumpForce = 5; // 5 - дефолтное значение, взять мешок - 0
            InHands = "None";
        }

        // Table and Grabli swap the tool with its table copy: putting it down requires holding
        // that tool, and taking it requires empty hands. Example: with InHands Noznici, Nozhici is
        // hidden, NozniciTable is shown and InHands becomes None.
        if (ThisRay == "Table")// сложить инструмент на ножницах
        {
            if (InHands == "Noznici")
            {
                Nozhici.SetActive(false);
                NozniciTable.SetActive(true);

                GetComponent<FP_Controller>().jumpForce = 5; // 5 - дефолтное значение, взять мешок - 0
                InHands = "None";
            }
            else if (InHands == "None")//взять инструмент с ножниц
            {
                Nozhici.SetActive(true);
                NozniciTable.SetActive(false);
                GetComponent<FP_Controller>().jumpForce = 5; // 5 - дефолтное значение, взять мешок - 0
                InHands = "Noznici";
            }
        }
        else if (ThisRay == "Grabli")// сложить инструмент на ножницах
        {
            if (InHands == "Grabli")
            {
                Grabli.SetActive(false);
                GrabliTable.SetActive(true);
                GetComponent<FP_Controller>().jumpForce = 5; // 5 - дефолтное значение, взять мешок - 0
                InHands = "None";
            }
            else if (InHands == "None")//взять инструмент с ножниц
            {
                Grabli.SetActive(true);
                GrabliTable.SetActive(false);
                // jumpForce is not touched here; Update sets it to 0 on the next frame because
                // InHands is now Grabli.
                InHands = "Grabli";
            }
        }
        else if (ThisRay == "Meshok")//взять мешок
        {
            if (InHands == "None")
            {
                Meshok.SetActive(true);
                // Removes the world Meshok that the ray last hit; the held Meshok object stands in
                // for it until it is dropped.
                Destroy(hit.collider.gameObject);
                InHands = "Meshok";
                ButOtpus.SetActive(true);
            }

           
        }
        else if (ThisRay == "Kosilka")
        {
            if (InHands == "None")
            {
                // Zero local offset and rotation place the mower on ParentKosilka so it moves with
                // the player; its collider is disabled so the ray passes through it while it is
                // held.
                Kosilka.transform.SetParent(ParentKosilka);
                Kosilka.transform.localPosition = Vector3.zero;
                Kosilka.transform.localRotation = Quaternion.Euler(0, 0, 0);
                BoxColliderKosilka.enabled = false;
                // Starts the same 0.5 s lock as the F-key pickup path in Update.
                kosilkaLock = 1;
                Invoke("InvokeSb", 0.5f);
                InHands = "Kosilka";
                ButOtpus.SetActive(true);
            }
        }
    }
    public void ButtonOtpustit()//отпускание кнопки В, отпустить все то, что в руках
    {
        // Dismounting needs the same InHands condition as mounting; it plays ClipIdle, restores
        // PlayerChild and hides both buttons.
        if (IsSwing)
        {
            if (InHands == "None" || InHands == "Noznici")
            {
                PlayerChild.SetActive(true);
                KachelEmpty.GetComponent<GetVar>().CameraSwing.SetActive(false);
                KachelEmpty.GetComponent<Animation>().clip = KachelEmpty.GetComponent<GetVar>().ClipIdle;
                KachelEmpty.GetComponent<Animation>().Play();
                ButOtpus.SetActive(false);
                ButVzat.SetActive(false);
                IsSwing = false;
                AppodealAds.Unity.Api.Appodeal.hide(8);
            }
            
            
        }


        // Each drop block sets InHands to None, so at most one of Meshok and Kosilka is dropped
        // per call.
        if (InHands == "Meshok")
        {
            Meshok.SetActive(false);
            // The transform of the now-inactive Meshok can still be read, so the world copy
            // appears where the held one was.
            Instantiate(MeshokPrefab, Meshok.transform.position, Meshok.transform.rotation);
            GetComponent<FP_Controller>().jumpForce = 5; // 5 - дефолтное значение, взять мешок - 0
            InHands = "None";
            ButOtpus.SetActive(false);
        }
       
        if (InHands == "Kosilka")
        {
            // SetParent(null) keeps the current world pose, so the mower stays where it was when
            // released; the collider is turned on again so it can be picked up.
            Kosilka.transform.SetParent(null);
            GetComponent<FP_Controller>().jumpForce = 5; // 5 - дефолтное значение, взять мешок - 0
            BoxColliderKosilka.enabled = true;
            InHands = "None";
            ButOtpus.SetActive(false);
        }
        
    }

    public void OnButRes()//отпустить кнопку resources - Наступить на траву
    {
        AnimtionNoz.gameObject.GetComponent<AudioSource>().Play();
        AnimtionNoz.clip = ClipRes;
        AnimtionNoz.Play();
        // GoRes defers the result: Update waits until AnimtionNoz stops playing, then cuts
        // KustEmpty, which is whatever grass the ray hit last.
        GoRes = true;
    }

    /// <summary>
    /// Each active, unblocked preview becomes a real prefab; the preview is then hidden and reset
    /// to green at alpha 0.4 with IsBlocked false. The three checks are independent, so one press
    /// can place several objects.
    /// </summary>
    public void OnSetPrefab()
    {
        if(SwingCheskObject.activeSelf && !cheskerColorSwing.IsBlocked)
        {
            Instantiate(PrefabKachel, SwingCheskObject.transform.position, SwingCheskObject.transform.rotation);
            SwingCheskObject.SetActive(false);
            cheskerColorSwing.material.color = new Color(Color.green.r, Color.green.g, Color.green.b,0.4f);
            cheskerColorSwing.IsBlocked = false;
        }

        if (Bat1CheskObject.activeSelf && !cheskerColorBat1.IsBlocked)
        {
            Instantiate(PrefabBat1, Bat1CheskObject.transform.position, Bat1CheskObject.transform.rotation);
            Bat1CheskObject.SetActive(false);
            cheskerColorBat1.material.color = new Color(Color.green.r, Color.green.g, Color.green.b, 0.4f);
            cheskerColorBat1.IsBlocked = false;
        }

        if (Bat2CheskObject.activeSelf && !cheskerColorBat2.IsBlocked)
        {
            Instantiate(PrefabBat2, Bat2CheskObject.transform.position, Bat2CheskObject.transform.rotation);
            Bat2CheskObject.SetActive(false);
            cheskerColorBat2.material.color = new Color(Color.green.r, Color.green.g, Color.green.b, 0.4f);
            cheskerColorBat2.IsBlocked = false;
        }
    }

    /// <summary>
    /// Per-frame order: drain Sleep while swinging, toggle ButtonSet, hold jumpForce at 0, finish a
    /// pending cut, handle F drops, then raycast and update the prompts.
    /// </summary>
    void Update()
    {

        if (IsSwing)
        {
            // Sleep falls by deltaTime/5 each frame, which is 1 unit per 5 seconds; 10 s on a
            // swing lowers it by 2. Only the value before subtraction is checked, so the last
            // frame can leave it slightly below 0.
            if(GetComponent<SleepPlayer>().Sleep > 0)
            GetComponent<SleepPlayer>().Sleep -= Time.deltaTime/5;
        }

        // ButtonSet is visible exactly while at least one placement preview is active.
        if(SwingCheskObject.activeSelf || Bat1CheskObject.activeSelf || Bat2CheskObject.activeSelf)
        {
            ButtonSet.SetActive(true);
        }
        else
        {
            ButtonSet.SetActive(false);
        }

        // Reapplied every frame, so jumpForce stays 0 for these items whichever path picked them
        // up; the drop paths set it back to 5.
        if(InHands == "Meshok" || InHands == "Grabli" || InHands == "Kosilka")
        {
            GetComponent<FP_Controller>().jumpForce = 0;
        }

        if (GoRes) // запуск анимации кнопки в руке ножницы (вырезать кусты)
        {
            // After the cut animation ends, OnDisableKust hides the grass and starts its respawn
            // timer, Score rises by 1 and Sleep by 2.
            if (!AnimtionNoz.isPlaying)
            {
                KustEmpty.transform.parent.gameObject.GetComponent<Kust>().OnDisableKust();//даем игроку +1 за срезанную траву и + время жизни
                GetComponent<SleepPlayer>().Score += 1;
                GetComponent<SleepPlayer>().Sleep += 2;
                GoRes = false;
            }
        }

        // Keyboard drop for the mower and bag; like ButtonOtpustit it restores jumpForce.
        if (Input.GetKeyDown(KeyCode.F))
        {
            
            if (InHands == "Kosilka")
            {
                Kosilka.transform.SetParent(null);
                BoxColliderKosilka.enabled = true;
                GetComponent<FP_Controller>().jumpForce = 5;
                InHands = "None";
                ButOtpus.SetActive(false);
            }

            // The Kosilka check runs first and sets InHands to None, so one F press drops at most
            // one item.
            if (InHands == "Meshok")
            {
                Meshok.SetActive(false);
                Instantiate(MeshokPrefab, Meshok.transform.position, Meshok.transform.rotation);
                GetComponent<FP_Controller>().jumpForce = 5;
                InHands = "None";
                ButOtpus.SetActive(false);
            }
        }

        // The ray starts at RaycastTransform, points along its forward axis and is limited to
        // Distance.
        if (Physics.Raycast(RaycastTransform.position, RaycastTransform.forward, out hit, Distance))//если луч попал на объект
        {
            if (hit.collider)
            {
                // While a placement preview is active, this whole block is skipped and the prompts
                // keep their previous state.
                if (!SwingCheskObject.activeSelf && !Bat1CheskObject.activeSelf && !Bat2CheskObject.activeSelf)
                {
                    // Below 70 Sleep the full interaction runs; at 70 or more the chain below only
                    // shows TextSleep on most targets, but still offers ButVzat for putting Grabli
                    // or Noznici back.
                    if (GetComponent<SleepPlayer>().Sleep < 70)
                    {
                        if (hit.collider.gameObject.tag == "grass")
                        {
                            // KustEmpty is recorded for any grass hit, even without Noznici, so a
                            // later OnButRes cuts this bush.
                            KustEmpty = hit.collider.gameObject;
                            if (InHands == "Noznici")//вырезать кусты только если в руках ножницы
                            {
                                TextCutKust.SetActive(true);
                                ButtonRes.SetActive(true);
                            }
                            else
                            {
                                ButtonRes.SetActive(false);
                                TextCutKust.SetActive(false);
                            }
                        }
                        else
                        {
                            ButtonRes.SetActive(false);
                            TextCutKust.SetActive(false);
                        }

                        // This chain is separate from the grass check above; each tag branch
                        // stores the tag in ThisRay for ButtonVzat.
                        if (hit.collider.gameObject.tag == "Swing")
                        {
                            ThisRay = hit.collider.gameObject.tag;

                            KachelEmpty = hit.collider.gameObject;
                            if (InHands == "None" || InHands == "Noznici")
                            {
                                // The button is hidden while already swinging, so ButVzat cannot
                                // mount a second time.
                                if (!IsSwing)
                                {
                                    ButVzat.SetActive(true);
                                }
                                else
                                    ButVzat.SetActive(false);
                            }
                        }
                        else if (hit.collider.gameObject.tag == "Musorovoz")
                        {
                            ThisRay = hit.collider.gameObject.tag;

                            // ButVzat is offered here only while holding Meshok; otherwise it
                            // keeps its earlier state.
                            if (InHands == "Meshok")
                            {

                                ButVzat.SetActive(true);
                            }
                        }
                        else if (hit.collider.gameObject.tag == "Table")
                        {
                            // Empty hands show TextTake, holding Noznici hides TextTake, and any
                            // other item shows TextZan; the same pattern repeats for Grabli,
                            // Meshok and Kosilka.
                            if (InHands == "None")
                            {
                                TextZan.SetActive(false);
                                TextTake.SetActive(true);
                            }
                            else if (InHands == "Noznici")
                            {
                                TextTake.SetActive(false);
                            }
                            else
                            {
                                TextZan.SetActive(true);
                            }

                            ThisRay = hit.collider.gameObject.tag;
                            // ButVzat is shown for every InHands value; ButtonVzat then ignores
                            // the states it has no branch for.
                            ButVzat.SetActive(true);
                            // F repeats the Table swap of ButtonVzat, but this path leaves
                            // jumpForce unchanged.
                            if (Input.GetKeyDown(KeyCode.F))
                            {
                                if (InHands == "Noznici")
                                {
                                    Nozhici.SetActive(false);
                                    NozniciTable.SetActive(true);
                                    InHands = "None";
                                }
                                else if (InHands == "None")
                                {
                                    Nozhici.SetActive(true);
                                    NozniciTable.SetActive(false);
                                    InHands = "Noznici";
                                }
                            }
                        }
                        else if (hit.collider.gameObject.tag == "Grabli")
                        {
                            if (InHands == "None")
                            {
                                TextZan.SetActive(false);
                                TextTake.SetActive(true);
                            }
                            else if (InHands == "Grabli")
                            {
                                TextTake.SetActive(false);
                            }
                            else
                            {
                                TextZan.SetActive(true);
                            }

                            ThisRay = hit.collider.gameObject.tag;

                            ButVzat.SetActive(true);
                            if (Input.GetKeyDown(KeyCode.F))
                            {
                                if (InHands == "Grabli")
                                {
                                    Grabli.SetActive(false);
                                    GrabliTable.SetActive(true);
                                    GetComponent<FP_Controller>().jumpForce = 5; // 5 - дефолтное значение, взять мешок - 0
                                    InHands = "None";
                                }
                                else if (InHands == "None")
                                {
                                    Grabli.SetActive(true);
                                    GrabliTable.SetActive(false);
                                    InHands = "Grabli";
                                }
                            }
                        }
                        else if (hit.collider.gameObject.tag == "Meshok")
                        {
                            if (InHands == "None")
                            {
                                TextZan.SetActive(false);
                                TextTake.SetActive(true);
                            }
                            else if (InHands == "Meshok")
                            {
                                TextTake.SetActive(false);
                            }
                            else
                            {
                                TextZan.SetActive(true);
                            }

                            ThisRay = hit.collider.gameObject.tag;
                            ButVzat.SetActive(true);
                            // F picks up Meshok the same way ButtonVzat does, destroying the world
                            // object just hit.
                            if (Input.GetKeyDown(KeyCode.F))
                            {
                                if (InHands == "None")
                                {
                                    Meshok.SetActive(true);
                                    Destroy(hit.collider.gameObject);
                                    InHands = "Meshok";
                                    ButOtpus.SetActive(true);
                                }
                            }
                        }
                        else if (hit.collider.gameObject.tag == "Kosilka")
                        {
                            if (InHands == "None")
                            {
                                TextZan.SetActive(false);
                                TextTake.SetActive(true);
                            }
                            else if (InHands == "Kosilka")
                            {
                                TextTake.SetActive(false);
                            }
                            else
                            {
                                TextZan.SetActive(true);
                            }

                            ThisRay = hit.collider.gameObject.tag;
                            ButVzat.SetActive(true);
                            if (Input.GetKeyDown(KeyCode.F))
                            {
                                // Refused while kosilkaLock is 1, that is, within 0.5 s of the
                                // last Kosilka pickup.
                                if (kosilkaLock == 0)
                                {
                                    if (InHands == "None")
                                    {
                                        Kosilka.transform.SetParent(ParentKosilka);
                                        Kosilka.transform.localPosition = Vector3.zero;
                                        Kosilka.transform.localRotation = Quaternion.Euler(0, 0, 0);
                                        BoxColliderKosilka.enabled = false;
                                        kosilkaLock = 1;
                                        Invoke("InvokeSb", 0.5f);
                                        InHands = "Kosilka";
                                        ButOtpus.SetActive(true);
                                    }

                                }
                            }
                        }
                        else
                        {
                            ButVzat.SetActive(false);//Если ни на что не смотрим (не на тэг не на объект)
                            TextTake.SetActive(false);
                            TextZan.SetActive(false);
                        }
                    }
                    else if (hit.collider.gameObject.tag == "grass")
                    {
                        // At Sleep 70 or more, grass with Noznici shows TextSleep in place of the
                        // cut prompt.
                        if (InHands == "Noznici")
                        {
                            TextSleep.SetActive(true);
                        }
                    }
                    else if (hit.collider.gameObject.tag == "Grabli")
                    {
                        if (InHands == "None")
                        {
                            TextSleep.SetActive(true);
                        }
                        else if (InHands == "Grabli")
                        {
                            // Holding Grabli still lets the player put it down at Sleep 70 or
                            // more.
                            ThisRay = hit.collider.gameObject.tag;
                            ButVzat.SetActive(true);
                        }
                    }
                    else if (hit.collider.gameObject.tag == "Meshok")
                    {
                        if (InHands == "None")
                        {
                            TextSleep.SetActive(true);
                        }
                    }
                    else if (hit.collider.gameObject.tag == "Kosilka")
                    {
                        if (InHands == "None")
                        {
                            TextSleep.SetActive(true);
                        }
                    }
                    else if (hit.collider.gameObject.tag == "Table")
                    {
                        if (InHands == "None")
                        {
                            TextSleep.SetActive(true);
                        }
                        else if (InHands == "Noznici")
                        {
                            ThisRay = hit.collider.gameObject.tag;
                            ButVzat.SetActive(true);
                        }
                    }
                    else
                    {
                        // TextSleep is cleared only here and in the two no-hit branches below; the
                        // branch below 70 never touches it.
                        TextSleep.SetActive(false);
                    }
                }
            }
            else
            {
                ButVzat.SetActive(false);//Если ни на что не смотрим (не на тэг не на объект)
                ButtonRes.SetActive(false);
                TextCutKust.SetActive(false);
                TextTake.SetActive(false);
                TextZan.SetActive(false);
                TextSleep.SetActive(false);
            }
        }
        else
        {
            ButVzat.SetActive(false);//Если ни на что не смотрим (не на тэг не на объект)
            ButtonRes.SetActive(false);
            TextCutKust.SetActive(false);
            TextTake.SetActive(false);
            TextZan.SetActive(false);
            TextSleep.SetActive(false);
        }



        
    }


    public void OnTriggerEnter(Collider other)
    {
        // The sleep button appears only when sleepButtonAllowed is 1, which holds on a new game or
        // after leaving the trigger once.
        if (other.gameObject.tag == "SaveTrig" && sleepButtonAllowed ==1)
        {
            ParentSleep.SetActive(true);
        }
    }
    /// <summary>
    /// Hides ParentSleep on exit; nothing in this class sets sleepButtonAllowed back to 0, so every
    /// later entry shows the button.
    /// </summary>
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "SaveTrig")
        {
            sleepButtonAllowed = 1;
            ParentSleep.SetActive(false);
        }
    }
}
