/*
 * Runs the garage upgrade screen. A main list leads to seven category panels, and each panel shows
 * a localized title and description and highlights which of the power, speed and control bars it
 * affects. A selection arrives through the static fields: item name, stage, money cost and gear
 * cost. BUY_AVAIBLE is a one-shot request that Update turns into a delayed check, which enables or
 * locks the buy button against the balances loaded from ES2 storage. Confirming a purchase
 * subtracts both costs, saves the balances and the stage under a per-car key, then calls Start to
 * reset the selection and reload the balances before reopening the same category panel. HIDE_ALL
 * is the first step of every panel switch, so only one panel and no stale buy button stay visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UPGRADE_MENU : MonoBehaviour
{
	/// <summary>
	/// These clips play only when MENU_MANAGER.LANGUAGE is 1, one picked at random per purchase, so
	/// the array needs at least one clip in that case.
	/// </summary>
	public AudioClip[] VOICE_; //<---ВЫБОРКА ФИНИШ ФРАЗЫ

    public GameObject BUY_FX; //<---ЭФФЕКТ ПОКУПКИ
    /// <summary>
    /// Every sound in this menu plays at this object's position through PlayClipAtPoint.
    /// </summary>
    public GameObject GARAGE_CAMERA;
    //BUTTON
    public GameObject BUY_BUTTON;
    /// <summary>
    /// BUY_BUTTON_OFF and BUY_BUTTON_ON are swapped onto the buy button's Image by the
    /// affordability check; ZAMOK is shown with the OFF sprite and hidden with the ON one.
    /// </summary>
    public Sprite BUY_BUTTON_OFF;
    public Sprite BUY_BUTTON_ON;
    public GameObject ZAMOK;

    //UI P1
    public GameObject BUY_UI; //<---ОКНО ВЫБОРА ПОКУПКИ
    public GameObject BACK_UI; //<---КНОПКА НАЗАД
    public GameObject INFO_UI; //<---ОКНО ИНФОРМАЦИИ
    public GameObject MAIN_UI; //<---ГЛАВНОЕ МЕНЮ
    public GameObject ENGINES_MENU; //<---ДВИГАТЕЛИ
    public GameObject TIRES_MENU; //<---ПОКРЫШКИ
    public GameObject TRANS_MENU; //<---КОРОБКА
    public GameObject BRAKES_MENU; //<---ТОРМОЗА
    public GameObject NITRO_MENU; //<---НИТРО
    public GameObject SUSPENSION_MENU; //<---ПОДВЕСКА
    public GameObject WEIGHT_MENU; //<---ВЕС

	/// <summary>
	/// Update toggles these three every frame from UPGRADE_COMPLETE: COMPLETE_OBJ is shown alone
	/// when it is true, and the other two are shown when it is false.
	/// </summary>
	public GameObject MONEY_OBJ;
	public GameObject DETAIL_OBJ;
	public GameObject COMPLETE_OBJ;

    //UI P2
    public Text TITLE_TXT; //<---НАЗВАНИЕ УЛУЧШЕНИЯ
    public Text DESCR_TXT; //<---ОПИСАНИЕ УЛУЧШЕНИЯ
	public Text COST_TXT; //<---ЦЕНА УЛУЧШЕНИЯ
	public Text GEAR_TXT; //<---ЗУБЫ УЛУЧШЕНИЯ
    public Image POWER_IMG; //<---ШКАЛА МОЩНОСТИ
    public Image SPEED_IMG; //<---ШКАЛА СКОРОСТИ
    public Image CONTROL_IMG; //<---ШКАЛА КОНТРОЛЯ
    public Text POWER_TXT; //<---ЗНАЧЕНИЕ МОЩНОСТИ В ПРОЦЕНТАХ
    public Text SPEED_TXT; //<---ЗНАЧЕНИЕ СКОРОСТИ В ПРОЦЕНТАХ
    public Text CONTROL_TXT; //<---ЗНАЧЕНИЕ УПРАВЛЕНИЯ В ПРОЦЕНТАХ

    /// <summary>
    /// Read and cleared by Update, so setting it true starts exactly one delayed check of
    /// UPGRADE_COST and UPGRADE_GEAR against the balances.
    /// </summary>
    public static bool BUY_AVAIBLE; //<---РАЗРЕШЕНИЕ НА КУПЛЮ УЛУЧШЕНИЯ
    /// <summary>
    /// Selects the save-key suffix and the panel ACCEPT_BUY_ITEM returns to; the names matched are
    /// ENGINE, TIRES, TRANS, BRAKES, NITRO, SUSP and WEIGHT.
    /// </summary>
    public static string UPGRADE_ITEM; //<---ЭЛЕМЕНТ ДЛЯ УЛУЧШЕНИЯ
    /// <summary>
    /// Written as-is under the per-car key on purchase; Start sets it back to 0.
    /// </summary>
    public static int UPGRADE_STADIA; //<---СТАДИЯ УЛУЧШЕНИЯ
    /// <summary>
    /// Along with UPGRADE_GEAR, compared with the balances by BUY_BUTTON_ and subtracted by
    /// ACCEPT_BUY_ITEM; Start sets both to 0.
    /// </summary>
    public static int UPGRADE_COST; //<---ЦЕНА УЛУЧШЕНИЯ
    public static int UPGRADE_GEAR; //<---ЗУБЫ ДЛЯ УЛУЧШЕНИЯ

    public Text CURRENT_MONEY_TXT; //<---ТЕКУЩИЕ ДЕНЬГИ В UI
    public Text CURRENT_LEVEL_TXT; //<---ТЕКУЩИЕ УРОВЕНЬ В UI
    public Text CURRENT_GEAR_TXT; //<---ТЕКУЩИЕ ЗУБЫ В UI
    public Image CURRENT_XP_IMG; //<---ТЕКУЩИЙ ОПЫТ В UI

    private int PLAYER_MONEY; //<---ТЕКУЩИЕ ДЕНЬГИ ИГРОКА
    private int PLAYER_GEAR; //<---ТЕКУЩИЕ ЗУБЫ ИГРОКА
	/// <summary>
	/// Only read here, by Update, every frame.
	/// </summary>
	public static bool UPGRADE_COMPLETE; //<---УЛУЧШИТЬ ЗАВЕРШЕНО

    public AudioClip UI_CLICK;
    public AudioClip BACK_CLICK;
    public AudioClip UPGRADE_SND;

    //SKIDKA?!
    public static int MORE_COST;
    void OnEnable()
    {
        // MORE_COST depends only on whether the saved SELECT_CHARACTER is 8. It is set on each
        // opening, as the driver may have been changed since the last one.
        if (ES2.Load<int>("SELECT_CHARACTER") == 8)
        {
            MORE_COST = 1;
        }
        else
        {
            MORE_COST = 0;
        }
        // The buy button left from the last opening was set for the stage shown then; it shows
        // again once the stage shown now asks for it. The balance is read again, as a car or a
        // driver bought since the last opening has changed it.
        BUY_BUTTON.SetActive(false);
        PLAYER_MONEY = ES2.Load<int>("PLAYER_MONEY");
        PLAYER_GEAR = ES2.Load<int>("PLAYER_GEAR");
        CURRENT_MONEY_TXT.text = ""+ PLAYER_MONEY;
        CURRENT_GEAR_TXT.text = ""+ PLAYER_GEAR;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The selection is cleared so no request, item or price carries over. ACCEPT_BUY_ITEM
        // relies on this reset too: calling Start blanks UPGRADE_ITEM, which stops the later item
        // checks from matching.
        BUY_AVAIBLE = false;
        UPGRADE_ITEM = "";
        UPGRADE_STADIA = 0;
        UPGRADE_COST = 0;
        UPGRADE_GEAR = 0;

        // HIDE_ALL, then the main list and back button, gives the starting layout; after a
        // purchase ACCEPT_BUY_ITEM replaces it at once with a category panel.
        HIDE_ALL();
        MAIN_UI.SetActive(true);
        BACK_UI.SetActive(true);

        // These fields are the in-memory copy used for the affordability check and for
        // subtraction. They are reloaded from storage on every Start() call and every opening.
        PLAYER_MONEY = ES2.Load<int>("PLAYER_MONEY");
        PLAYER_GEAR = ES2.Load<int>("PLAYER_GEAR");
        CURRENT_MONEY_TXT.text = ""+ PLAYER_MONEY;
        CURRENT_GEAR_TXT.text = ""+ PLAYER_GEAR;

        // LANGUAGE 1 gets the Russian level suffix, and every other value gets the English one.
        if (MENU_MANAGER.LANGUAGE == 1)
        {
            CURRENT_LEVEL_TXT.text = ES2.Load<int>("PLAYER_LEVEL") + " ур";
        }
        else
        {
            CURRENT_LEVEL_TXT.text = ES2.Load<int>("PLAYER_LEVEL") + " lv";
        }
        // The saved progress feeds the bar directly; Image.fillAmount keeps it within 0 to 1.
        CURRENT_XP_IMG.fillAmount = ES2.Load<float>("PLAYER_LEVEL_PROGRESS");
       
    }

    // Update is called once per frame
    void Update()
    {
        // Clearing the flag in the same frame means one request starts one coroutine; without it a
        // new coroutine would start on every frame.
        if (BUY_AVAIBLE)
        {
            StartCoroutine(BUY_BUTTON_());
            BUY_AVAIBLE = false;
        }

		if(UPGRADE_COMPLETE){
			COMPLETE_OBJ.SetActive(true);
			DETAIL_OBJ.SetActive(false);
			MONEY_OBJ.SetActive(false);
		}
		else{
			COMPLETE_OBJ.SetActive(false);
			DETAIL_OBJ.SetActive(true);
			MONEY_OBJ.SetActive(true);
		}
    }

    IEnumerator BUY_BUTTON_()
    {
        // This is a realtime wait, so the button still appears after 0.7 seconds when
        // Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(0.7f);
        BUY_BUTTON.SetActive(true);	

        // Both balances must cover their cost, and equal amounts pass. For example, money 500 and
        // gear 3 against a cost of 400 and 5 locks the button, because gear falls short.
        if(PLAYER_MONEY < UPGRADE_COST || PLAYER_GEAR < UPGRADE_GEAR)
        {
            BUY_BUTTON.GetComponent<Button>().interactable = false;
            BUY_BUTTON.GetComponent<Image>().sprite = BUY_BUTTON_OFF;
            ZAMOK.SetActive(true);
        }
        else
        {
            BUY_BUTTON.GetComponent<Button>().interactable = true;
            BUY_BUTTON.GetComponent<Image>().sprite = BUY_BUTTON_ON;
            ZAMOK.SetActive(false);
        }
    }

    //DOWN
    public void BUY_ITEM() //<---ВЫБРАТЬ ПОКУПКУ
    {
        // Only opens the confirmation window; nothing is charged until ACCEPT_BUY_ITEM.
        AudioSource.PlayClipAtPoint(UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);
        BUY_UI.SetActive(true); //<---ПОКАЗАТЬ ОКНО ПОТВЕРЖДЕНИЯ
    }
    public void CANCEL_BUY_ITEM() //<---ОТМЕНА ПОКУПКИ
    {
        AudioSource.PlayClipAtPoint(BACK_CLICK, GARAGE_CAMERA.transform.position, 0.5f);
        BUY_UI.SetActive(false);
    }
    public void ACCEPT_BUY_ITEM() //<---ПРИНЯТЬ ПОКУПКУ
    {
        if (MENU_MANAGER.LANGUAGE == 1)
        {
            AudioSource.PlayClipAtPoint(VOICE_[Random.Range(0, VOICE_.Length)], GARAGE_CAMERA.transform.position, 1.0f);
        }
        AudioSource.PlayClipAtPoint(UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);

        BUY_UI.SetActive(false);

        // There is no balance check here; the purchase depends on the buy button being
        // interactable only when BUY_BUTTON_ found both balances sufficient. The new balances are
        // saved at once, before the stage.
        PLAYER_MONEY = PLAYER_MONEY - UPGRADE_COST;
        PLAYER_GEAR = PLAYER_GEAR - UPGRADE_GEAR;
        ES2.Save(PLAYER_MONEY, "PLAYER_MONEY");
        ES2.Save(PLAYER_GEAR, "PLAYER_GEAR");

        // Each branch builds its key from the zero-based MENU_MANAGER.SPAWN_CAR_ plus one, so car
        // index 0 with ENGINE saves under CAR1_ENGINE; TRANS uses the suffix _KPP. The stage must
        // be saved before Start runs, as Start sets UPGRADE_STADIA back to 0. Start also blanks
        // UPGRADE_ITEM, so no later branch matches. If the name matches no branch, the balances
        // are still reduced and saved, but no stage is saved and the panels stay as they were.
        if (UPGRADE_ITEM == "ENGINE")
        {
            int CURRENT_CAR = MENU_MANAGER.SPAWN_CAR_;
            int CAR_NUMBER = CURRENT_CAR + 1;
            string SAVE_KEY = "CAR" + CAR_NUMBER + "_ENGINE";
            ES2.Save(UPGRADE_STADIA, SAVE_KEY);
            // Start reloads the balances just saved and refreshes the labels and level bar. The
            // category call after it hides the main list Start showed and keeps the buy button
            // hidden until a new request.
            Start();
            TO_ENGINES();
        }
        if (UPGRADE_ITEM == "TIRES")
        {
            int CURRENT_CAR = MENU_MANAGER.SPAWN_CAR_;
            int CAR_NUMBER = CURRENT_CAR + 1;
            string SAVE_KEY = "CAR" + CAR_NUMBER + "_TIRES";
            ES2.Save(UPGRADE_STADIA, SAVE_KEY);
            Start();
            TO_TIRES();
        }
        if (UPGRADE_ITEM == "TRANS")
        {
            int CURRENT_CAR = MENU_MANAGER.SPAWN_CAR_;
            int CAR_NUMBER = CURRENT_CAR + 1;
            string SAVE_KEY = "CAR" + CAR_NUMBER + "_KPP";
            ES2.Save(UPGRADE_STADIA, SAVE_KEY);
            Start();
            TO_TRANS();
        }
        if (UPGRADE_ITEM == "BRAKES")
        {
            int CURRENT_CAR = MENU_MANAGER.SPAWN_CAR_;
            int CAR_NUMBER = CURRENT_CAR + 1;
            string SAVE_KEY = "CAR" + CAR_NUMBER + "_BRAKES";
            ES2.Save(UPGRADE_STADIA, SAVE_KEY);
            Start();
            TO_BRAKES();
        }
        if (UPGRADE_ITEM == "NITRO")
        {
            int CURRENT_CAR = MENU_MANAGER.SPAWN_CAR_;
            int CAR_NUMBER = CURRENT_CAR + 1;
            string SAVE_KEY = "CAR" + CAR_NUMBER + "_NITRO";
            ES2.Save(UPGRADE_STADIA, SAVE_KEY);
            Start();
            TO_NITRO();
        }
        if (UPGRADE_ITEM == "SUSP")
        {
            int CURRENT_CAR = MENU_MANAGER.SPAWN_CAR_;
            int CAR_NUMBER = CURRENT_CAR + 1;
            string SAVE_KEY = "CAR" + CAR_NUMBER + "_SUSP";
            ES2.Save(UPGRADE_STADIA, SAVE_KEY);
            Start();
            TO_SUSPENSION();
        }
        if (UPGRADE_ITEM == "WEIGHT")
        {
            int CURRENT_CAR = MENU_MANAGER.SPAWN_CAR_;
            int CAR_NUMBER = CURRENT_CAR + 1;
            string SAVE_KEY = "CAR" + CAR_NUMBER + "_WEIGHT";
            ES2.Save(UPGRADE_STADIA, SAVE_KEY);
            Start();
            TO_WEIGHT();
        }

        // The effect is spawned at a fixed world position with this object's rotation, whichever
        // branch ran.
        GameObject BUY_FX_ = Instantiate(BUY_FX, new Vector3(203.15f,29.46f,261.43f), transform.rotation);
        AudioSource.PlayClipAtPoint(UPGRADE_SND, GARAGE_CAMERA.transform.position, 0.5f);
    }

    /// <summary>
    /// Each category method takes the same steps: hide everything, show its panel and INFO_UI, set
    /// the title and description by language, then color the bars. An affected bar gets a white
    /// image and colored value text, while the others get 35% alpha black on both. Engine lights
    /// power and speed.
    /// </summary>
    public void TO_ENGINES()
    {
        AudioSource.PlayClipAtPoint(UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);

        HIDE_ALL();
        ENGINES_MENU.SetActive(true);
        INFO_UI.SetActive(true);

        //ЯЗЫК?
        if (MENU_MANAGER.LANGUAGE == 1)
        {
            TITLE_TXT.text = "Двигатель";
            DESCR_TXT.text = "Сердце машины, именно от него зависит основная мощность и скорость!";
        }
        else
        {
            TITLE_TXT.text = "ENGINE";
            DESCR_TXT.text = "The heart of the car, it depends on the main power and speed!";
        }


        //КАКИЕ ШКАЛЫ ВЫДЕЛЯТЬ
        POWER_IMG.color = new Color(1, 1, 1, 1);
        POWER_TXT.color = new Color(1f, 0.28f, 0.14f, 1);
        SPEED_IMG.color = new Color(1, 1, 1, 1);
        SPEED_TXT.color = new Color(0f, 0.94f, 1f, 1);
        CONTROL_IMG.color = new Color(0, 0, 0, 0.35f);
        CONTROL_TXT.color = new Color(0, 0, 0, 0.35f);
    }
    /// <summary>
    /// Lights only the control bar, as brakes and suspension do.
    /// </summary>
    public void TO_TIRES()
    {
        AudioSource.PlayClipAtPoint(UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);

        HIDE_ALL();
        TIRES_MENU.SetActive(true);
        INFO_UI.SetActive(true);

        //ЯЗЫК?
        if (MENU_MANAGER.LANGUAGE == 1)
        {
            TITLE_TXT.text = "Покрышки";
            DESCR_TXT.text = "От качества покрышек зависит общее управление машиной!";
        }
        else
        {
            TITLE_TXT.text = "TIRES";
            DESCR_TXT.text = "The quality of the tires depends on the overall control of the car!";
        }

        //КАКИЕ ШКАЛЫ ВЫДЕЛЯТЬ
        POWER_IMG.color = new Color(0, 0, 0, 0.35f);
        POWER_TXT.color = new Color(0, 0, 0, 0.35f);
        SPEED_IMG.color = new Color(0, 0, 0, 0.35f);
        SPEED_TXT.color = new Color(0, 0, 0, 0.35f);
        CONTROL_IMG.color = new Color(1, 1, 1, 1);
        CONTROL_TXT.color = new Color(0.2f, 1f, 0.2f, 1);
    }
    /// <summary>
    /// Lights only the speed bar, the same as nitro.
    /// </summary>
    public void TO_TRANS()
    {
        AudioSource.PlayClipAtPoint(UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);

        HIDE_ALL();
        TRANS_MENU.SetActive(true);
        INFO_UI.SetActive(true);
        //ЯЗЫК?
        if (MENU_MANAGER.LANGUAGE == 1)
        {
            TITLE_TXT.text = "КПП";
            DESCR_TXT.text = "Чем лучше коробка передач, тем быстрее машина набирает скорость!";
        }
        else
        {
            TITLE_TXT.text = "transmission";
            DESCR_TXT.text = "The better the gearbox, the faster the car picks up speed!";
        }

        //КАКИЕ ШКАЛЫ ВЫДЕЛЯТЬ
        POWER_IMG.color = new Color(0, 0, 0, 0.35f);
        POWER_TXT.color = new Color(0, 0, 0, 0.35f);
        SPEED_IMG.color = new Color(1, 1, 1, 1);
        SPEED_TXT.color = new Color(0f, 0.94f, 1f, 1);
        CONTROL_IMG.color = new Color(0, 0, 0, 0.35f);
        CONTROL_TXT.color = new Color(0, 0, 0, 0.35f);
    }
    public void TO_BRAKES()
    {
        AudioSource.PlayClipAtPoint(UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);

        HIDE_ALL();
        BRAKES_MENU.SetActive(true);
        INFO_UI.SetActive(true);
        //ЯЗЫК?
        if (MENU_MANAGER.LANGUAGE == 1)
        {
            TITLE_TXT.text = "ТОРМОЗА";
            DESCR_TXT.text = "Тормозные колодки обеспечивают эффективное торможение!";
        }
        else
        {
            TITLE_TXT.text = "BRAKES";
            DESCR_TXT.text = "Brake pads provide effective braking!";
        }

        //КАКИЕ ШКАЛЫ ВЫДЕЛЯТЬ
        POWER_IMG.color = new Color(0, 0, 0, 0.35f);
        POWER_TXT.color = new Color(0, 0, 0, 0.35f);
        SPEED_IMG.color = new Color(0, 0, 0, 0.35f);
        SPEED_TXT.color = new Color(0, 0, 0, 0.35f);
        CONTROL_IMG.color = new Color(1, 1, 1, 1);
        CONTROL_TXT.color = new Color(0.2f, 1f, 0.2f, 1);
    }
    /// <summary>
    /// Lights only speed. The English title reads BOOST, while the item name matched on purchase is
    /// NITRO.
    /// </summary>
    public void TO_NITRO()
    {
        AudioSource.PlayClipAtPoint(UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);

        HIDE_ALL();
        NITRO_MENU.SetActive(true);
        INFO_UI.SetActive(true);
        //ЯЗЫК?
        if (MENU_MANAGER.LANGUAGE == 1)
        {
            TITLE_TXT.text = "НИТРО";
            DESCR_TXT.text = "Вспрыск нитро временно увеличивает мощность и скорость!";
        }
        else
        {
            TITLE_TXT.text = "BOOST";
            DESCR_TXT.text = "The nitro injection temporarily increases the power and speed!";
        }

        //КАКИЕ ШКАЛЫ ВЫДЕЛЯТЬ
        POWER_IMG.color = new Color(0, 0, 0, 0.35f);
        POWER_TXT.color = new Color(0, 0, 0, 0.35f);
        SPEED_IMG.color = new Color(1, 1, 1, 1);
        SPEED_TXT.color = new Color(0f, 0.94f, 1f, 1);
        CONTROL_IMG.color = new Color(0, 0, 0, 0.35f);
        CONTROL_TXT.color = new Color(0, 0, 0, 0.35f);
    }
    public void TO_SUSPENSION()
    {
        AudioSource.PlayClipAtPoint(UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);

        HIDE_ALL();
        SUSPENSION_MENU.SetActive(true);
        INFO_UI.SetActive(true);
        //ЯЗЫК?
        if (MENU_MANAGER.LANGUAGE == 1)
        {
            TITLE_TXT.text = "ПОДВЕСКА";
            DESCR_TXT.text = "Подвеска улучшает стабильность машины на любой поверхности!";
        }
        else
        {
            TITLE_TXT.text = "SUSPENSION";
            DESCR_TXT.text = "Suspension improves the stability of the machine on any surface!";
        }

        //КАКИЕ ШКАЛЫ ВЫДЕЛЯТЬ
        POWER_IMG.color = new Color(0, 0, 0, 0.35f);
        POWER_TXT.color = new Color(0, 0, 0, 0.35f);
        SPEED_IMG.color = new Color(0, 0, 0, 0.35f);
        SPEED_TXT.color = new Color(0, 0, 0, 0.35f);
        CONTROL_IMG.color = new Color(1, 1, 1, 1);
        CONTROL_TXT.color = new Color(0.2f, 1f, 0.2f, 1);
    }
    /// <summary>
    /// Lights only the power bar.
    /// </summary>
    public void TO_WEIGHT()
    {
        AudioSource.PlayClipAtPoint(UI_CLICK, GARAGE_CAMERA.transform.position, 0.5f);

        HIDE_ALL();
        WEIGHT_MENU.SetActive(true);
        INFO_UI.SetActive(true);
        //ЯЗЫК?
        if (MENU_MANAGER.LANGUAGE == 1)
        {
            TITLE_TXT.text = "ВЕС";
            DESCR_TXT.text = "Снижение веса машины увеличивает ее мощность!";
        }
        else
        {
            TITLE_TXT.text = "WEIGHT";
            DESCR_TXT.text = "Reducing the weight of the machine increases its power!";
        }

        //КАКИЕ ШКАЛЫ ВЫДЕЛЯТЬ
        POWER_IMG.color = new Color(1, 1, 1, 1);
        POWER_TXT.color = new Color(1f, 0.28f, 0.14f, 1);
        SPEED_IMG.color = new Color(0, 0, 0, 0.35f);
        SPEED_TXT.color = new Color(0, 0, 0, 0.35f);
        CONTROL_IMG.color = new Color(0, 0, 0, 0.35f);
        CONTROL_TXT.color = new Color(0, 0, 0, 0.35f);
    }

    //UP
    public void BACK_TO_MAIN()
    {
        // Returns to the layout Start sets up, without touching the selection fields or BUY_UI.
        AudioSource.PlayClipAtPoint(BACK_CLICK, GARAGE_CAMERA.transform.position, 0.7f);

        HIDE_ALL();
        MAIN_UI.SetActive(true);
        BACK_UI.SetActive(true);
    }

    
    /// <summary>
    /// Hides the buy button as well, so switching panels drops any button shown for the previous
    /// selection; BUY_UI and the three objects Update toggles are left as they are.
    /// </summary>
    private void HIDE_ALL() //СПРЯТАТЬ ВСЕ ФУНКЦИИ
    {
        BUY_BUTTON.SetActive(false);
        BACK_UI.SetActive(false);
        INFO_UI.SetActive(false);
        MAIN_UI.SetActive(false);
        ENGINES_MENU.SetActive(false);
        TIRES_MENU.SetActive(false);
        TRANS_MENU.SetActive(false);
        BRAKES_MENU.SetActive(false);
        NITRO_MENU.SetActive(false);
        SUSPENSION_MENU.SetActive(false);
        WEIGHT_MENU.SetActive(false);
    }





}
