// The start: does Unity's part for the game's scripts. It builds the two scenes in code, as the scene
// files would hold them, starts the loading scene and sends taps to the objects of FramGame.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Static host for the game: it builds both scenes from code, waits for the switch to FramGame, and
/// routes each text command to a member of an object in the active scene.
/// </summary>
public static class FarmScenes
{
    /// <summary>
    /// Registers the activity (none, as in the Unity editor, when null) and runs the loading scene
    /// until FramGame is up, then one second more, in which the farm takes its data.
    /// </summary>
    public static void start(AndroidJavaObject activity)
    {
        // The activity, or null, is stored as the UnityPlayer static currentActivity, where the
        // game's scripts read it back, before any scene is loaded.
        new AndroidJavaClass("com.unity3d.player.UnityPlayer").SetStatic("currentActivity", activity);
        // The loading object has to be named LoadIngGame, because the activity's land-list answer
        // during loading is sent to that name with UnitySendMessage.
        Host.registerScene("Loading", () => fill(obj("LoadIngGame").AddComponent<LoadIngGame>()));
        Host.registerScene("FramGame", buildFarm);
        Host.loadScene("Loading");
        // At most 300 frames of 1/30 s, about ten seconds of game time, run while the active scene
        // is not yet FramGame; if it never switches, start goes on anyway.
        for (int i = 0; i < 300 && SceneManager.GetActiveScene().name != "FramGame"; i++)
        {
            Host.frame(1f / 30);
        }
        Host.runFrames(1);
    }

    /// <summary>
    /// One tap, "OBJECT MEMBER [VALUE ...]": a method of one of the object's scripts, as SendMessage
    /// finds it or with as many parameters as there are values, called with one value a parameter
    /// (the last takes the rest of the line); a property such as Toggle.isOn set to the value; or
    /// SetActive.
    /// </summary>
    public static void tap(string line)
    {
        // At most three words: object, member, and the rest of the line kept whole, so "a m 1 2 3"
        // gives the value "1 2 3".
        string[] words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length < 2)
        {
            return;
        }
        GameObject target = find(words[0]);
        string value = words.Length > 2 ? words[2] : null;
        if (target == null)
        {
            Debug.Log("tap: no object " + words[0]);
            return;
        }
        // SetActive belongs to GameObject, not to a component, so it is handled before the
        // component search; the value must parse as a bool, such as "false".
        if (words[1] == "SetActive")
        {
            target.SetActive(bool.Parse(value));
            return;
        }
        // The number of values, e.g. 3 for "1 2 3" and 0 when there is no value.
        int count = value == null ? 0 : value.Split(' ', StringSplitOptions.RemoveEmptyEntries).Length;
        // Components are tried in their order on the object; the first one with a matching member
        // takes the tap, and later ones are not tried.
        foreach (Component c in target.GetComponents<Component>())
        {
            // A method is picked by its parameter count, private ones included, only when there
            // are two or more values; with zero or one value the choice is left to Host.method.
            MethodInfo method = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == words[1] && count > 1 && m.GetParameters().Length == count) ?? Host.method(c.GetType(), words[1]);
            PropertyInfo property = c.GetType().GetProperty(words[1]);
            try
            {
                if (method != null)
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    // The value is cut into as many pieces as there are parameters, and the last
                    // piece keeps the rest: two parameters and "5 a b" give "5" and "a b". Without
                    // a value there is a single null piece.
                    string[] values = value?.Split(' ', Math.Max(parameters.Length, 1), StringSplitOptions.RemoveEmptyEntries) ?? new string[1];
                    // Pieces are converted with the invariant culture, so "1.5" reads as one and a
                    // half on any locale; a method with no parameters gets an empty argument
                    // array.
                    method.Invoke(c, parameters.Select((p, i) => Convert.ChangeType(values[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
                    return;
                }
                if (property != null)
                {
                    property.SetValue(c, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
                    return;
                }
            }
            catch (TargetInvocationException e)
            {
                // Only an exception thrown inside the invoked member arrives here; its inner
                // exception is logged and the tap ends.
                Debug.LogError(e.InnerException);
                return;
            }
        }
        Debug.Log("tap: no member " + words[1] + " on " + words[0]);
    }

    /// <summary>
    /// An object of the scene by name or path, inactive ones too.
    /// </summary>
    public static GameObject find(string path)
    {
        // GameObject.Find is tried first. The fallback walks every transform under the active
        // scene's roots, inactive ones included, and takes the first whose full path ends in the
        // given path at a name boundary: "dialog_bg" matches "/dialog/dialog_bg", but "bg" does
        // not.
        return GameObject.Find(path) ?? SceneManager.GetActiveScene().GetRootGameObjects()
            .SelectMany(go => go.GetComponentsInChildren<Transform>(true))
            .Select(t => t.gameObject)
            .FirstOrDefault(go => ("/" + pathOf(go)).EndsWith("/" + path.Trim('/')));
    }

    private static string pathOf(GameObject go) => go.transform.parent == null ? go.name : pathOf(go.transform.parent.gameObject) + "/" + go.name;

    private static GameObject obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Makes, for each field that the script leaves empty, a child named after the field (with the
    /// field's component), a clip, a table of blank sprites named after their enum values, or an
    /// empty list. The children named in inactive start inactive.
    /// </summary>
    private static T fill<T>(T script, params string[] inactive) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            Type type = f.FieldType;
            // A field that already holds a value is kept, which is why callers set fields such as
            // musicPlayer or landObjList before calling fill.
            if (f.GetValue(script) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField))))
            {
                continue;
            }
            // Only GameObject fields, and fields of component types from the same assembly as
            // Component, get a child; other reference fields stay null unless the caller sets
            // them.
            if (type == typeof(GameObject) || (typeof(Component).IsAssignableFrom(type) && type.Assembly == typeof(Component).Assembly))
            {
                GameObject child = obj(f.Name, script.transform, !inactive.Contains(f.Name));
                // For a component field the new child carries that component, so a Text field
                // gives a child named after the field with a Text on it.
                f.SetValue(script, type == typeof(GameObject) ? child : child.AddComponent(type));
            }
            else if (type == typeof(AnimationClip))
            {
                f.SetValue(script, new AnimationClip { name = f.Name, length = 2 });
            }
            else if (type == typeof(AudioClip))
            {
                f.SetValue(script, new AudioClip { name = f.Name, length = 1 });
            }
            else if (type.IsArray)
            {
                // An array of a value type is taken as a sprite table and built by sprites; an
                // array of a reference type becomes empty.
                f.SetValue(script, type.GetElementType().IsValueType ? sprites(type.GetElementType()) : Array.CreateInstance(type.GetElementType(), 0));
            }
        }
        return script;
    }

    private static Array sprites(Type entry)
    {
        // The entry type needs a public enum field and a public Sprite field; the first of each is
        // used, and First throws when either is missing.
        FieldInfo kind = entry.GetFields().First(f => f.FieldType.IsEnum);
        FieldInfo picture = entry.GetFields().First(f => f.FieldType == typeof(Sprite));
        Array values = Enum.GetValues(kind.FieldType);
        // One entry per enum value, in the order Enum.GetValues returns them, so an enum with
        // three values gives three entries.
        Array table = Array.CreateInstance(entry, values.Length);
        for (int i = 0; i < values.Length; i++)
        {
            // e is a boxed struct, so SetValue changes the box itself, and the finished box is
            // then copied into the table.
            object e = Activator.CreateInstance(entry);
            kind.SetValue(e, values.GetValue(i));
            picture.SetValue(e, Sprite.Create(new Texture2D(1, 1) { name = values.GetValue(i).ToString() }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f)));
            table.SetValue(e, i);
        }
        return table;
    }

    private static void buildFarm()
    {
        fill(obj("Main Camera").AddComponent<AdaptationCamera2D>());
        obj("Canvas").AddComponent<AdaptationCanvas>();
        // manager is kept because the puzzle animation below targets its tv_puzzle_num child,
        // which this fill creates.
        UnityToAndroid manager = fill(obj("GameManager").AddComponent<UnityToAndroid>());
        obj("fly_box").AddComponent<Animator>();
        GameObject music = obj("Music_Background");
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "backgroundMusic" };
        fill(music.AddComponent<MusicPlayerControl>());

        TitleControl title = obj("TitleView").AddComponent<TitleControl>();
        // Set before fill, so fill keeps it and makes no child named musicPlayer.
        title.musicPlayer = music;
        fill(title, "timeBg", "redPackNumOBJ", "redPackNumOBJOK");
        fill(obj("TitleCoinShow", title.transform).AddComponent<TitleCoinShow>());
        // redPackNumOBJ exists only after the fill of title above.
        fill(title.redPackNumOBJ.AddComponent<RedPackNum>());

        buildDialog();

        FarmControl farm = obj("Form_land").AddComponent<FarmControl>();
        // FarmControl and LandListEvent share the object named Form_land, which is the name the
        // activity sends its land-list, seed-video and unlock-video answers to.
        farm.gameObject.AddComponent<LandListEvent>();
        // Nine empty slots, set before fill so that fill keeps them; the loop below fills them
        // with lands 0 to 8.
        farm.landObjList = new GameObject[9];
        fill(farm, "cloudAnimObj", "floatpuzzle");
        LandPuzzleAnimation puzzle = farm.floatpuzzle.AddComponent<LandPuzzleAnimation>();
        puzzle.targetObj = manager.tv_puzzle_num.gameObject;
        puzzle.targetObj.transform.localPosition = new Vector3(-400, 800);
        fill(puzzle);
        // A single clock object is passed to every land, so all nine NewFruitControl scripts share
        // it.
        GameObject clock = Host.prefab(obj("flyClock"));
        fill(clock.AddComponent<Clock_Fly>());
        for (int i = 0; i < 9; i++)
        {
            farm.landObjList[i] = buildLand(farm.transform, i, clock);
        }

        OrderControl order = obj("OrderView").AddComponent<OrderControl>();
        order.orderListGame = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            order.orderListGame[i] = obj("order_" + (i + 1), order.transform);
            order.orderListGame[i].tag = order.orderListGame[i].name;
            fill(order.orderListGame[i].AddComponent<Order_item>());
        }
        fill(order);

        // Ten items tagged "0" to "9" go under redpackListObj, which fill has just created and
        // which starts inactive.
        RedPackControl redPack = fill(obj("RedPackList").AddComponent<RedPackControl>(), "redpackListObj", "redpackNumImg");
        for (int i = 0; i < 10; i++)
        {
            GameObject item = obj("red_pack_" + i, redPack.redpackListObj.transform);
            item.tag = i.ToString();
            fill(item.AddComponent<Red_pack_item>());
        }

        fill(obj("guideParent").AddComponent<UserGuide>(), "guideBg", "guideHand", "guideUpHand", "step1", "step2", "step3", "step4", "step5", "step6", "step7");

        ToastManager toast = obj("toast").AddComponent<ToastManager>();
        toast.tag = "toast";
        // CreatToast instantiates this template and calls its ToastHandler, so the handler added
        // next is required.
        toast.toastItem = Host.prefab(obj("toastItem"));
        fill(toast.toastItem.AddComponent<ToastHandler>());

        fill(obj("XiaoMan").AddComponent<PlayGIF>());
        obj("WindMill").AddComponent<WindMillAnim>();
        foreach (Type picker in new[] { typeof(seed), typeof(RipeFruit), typeof(Float_codeControl), typeof(land_item_type), typeof(float_code), typeof(WareHouseItem) })
        {
            fill(obj(picker.Name).AddComponent(picker));
        }
    }

    private static void buildDialog()
    {
        DialogControl dialog = obj("dialog").AddComponent<DialogControl>();
        dialog.dialog = obj("dialog_bg", dialog.transform, false);
        fill(dialog, "get_coin", "jiasu", "jiesuodikuai", "coin_not_enough", "use_speed_water", "cloud_speed", "homeWare", "seed_not_enough", "seed_not_enough2",
            "order_success", "order_fail", "orderReceiveDialog", "redPackPlan", "get_box");
        fill(dialog.seedNoSprite.AddComponent<WareItem>());
        fill(dialog.ordergoods.AddComponent<WareItem>());
        // Seed_Not_Enouth is not filled; it points at the same text objects and seedNoSprite child
        // as the dialog.
        Seed_Not_Enouth seed = dialog.seed_not_enough.AddComponent<Seed_Not_Enouth>();
        seed.videoBuySeedPriceTv = dialog.videoBuySeedPriceTv;
        seed.videoBuySeedNumTv = dialog.videoBuySeedNumTv;
        seed.seedNoSprite = dialog.seedNoSprite;
        dialog.jiesuodikuai.AddComponent<UnLockGoods>();
        fill(dialog.jiesuodikuai.AddComponent<UnLockShw>());

        HomeWareControl ware = dialog.homeWare.AddComponent<HomeWareControl>();
        ware.wareItem = Host.prefab(obj("wareItem"));
        fill(ware.wareItem.AddComponent<WareItem>());
        // An array of nine nulls; fill sees a non-null array and leaves it unchanged.
        ware.wareList = new GameObject[9];
        ware.tabList = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            ware.tabList[i] = obj("tab" + (i + 1), ware.transform);
            ware.tabList[i].AddComponent<Toggle>().isOn = i == 0;
        }
        fill(ware);
    }

    /// <summary>
    /// A land under Form_land, named and tagged with its crop, with both land views and their controls.
    /// </summary>
    private static GameObject buildLand(Transform parent, int position, GameObject clock)
    {
        string name = ResourcesUtil.getRes().getName(position);
        GameObject land = obj(name, parent);
        land.tag = name;
        NewFruitControl fruit = land.AddComponent<NewFruitControl>();
        fruit.flyClock = clock;
        fill(fruit, "paiziImg", "guideTimeTv");
        fill(land.AddComponent<FruitCodeType>());
        LandAnimation anim = fill(land.AddComponent<LandAnimation>(), "showPlayWater", "showPlayGetGoods");
        fill(anim.showPlayGetGoods.AddComponent<WareItem2>());
        // This fill creates the five panel children that are read below, and each of them then
        // gets a CanvasGroup.
        LandShowControl show = fill(land.AddComponent<LandShowControl>());
        // LandDataControl is not filled. Its position must be set because it starts at -1, and its
        // Start calls LandShowControl and NewFruitControl on this same object, which are both
        // added above.
        LandDataControl data = land.AddComponent<LandDataControl>();
        data.position = position;
        foreach (GameObject panel in new[] { show.UnLockLand, show.WaitLockLand, show.LockLandPlant, show.LockLandPlantReward, show.LockLandUnPlant })
        {
            panel.AddComponent<CanvasGroup>();
        }
        LandUnLockControl unLock = show.WaitLockLand.AddComponent<LandUnLockControl>();
        unLock.position = position;
        unLock.mLandData = data;
        // unLockTipObj starts inactive; playUnLockTipAnim switches it on when the hint plays.
        unLock.landAnim = fill(show.WaitLockLand.AddComponent<LandAnimationControl>(), "unLockTipObj");
        fill(unLock);
        LandPlantControl plant = show.LockLandUnPlant.AddComponent<LandPlantControl>();
        plant.position = position;
        plant.mLandData = data;
        LandRewardControl reward = show.LockLandPlantReward.AddComponent<LandRewardControl>();
        reward.position = position;
        reward.mLandData = data;
        fill(reward, "getFruit", "getFruit2");
        // Fruit_Time sits on a panel that is a child of the land, and at the end of its countdown
        // it finds this land's LandDataControl with GetComponentInParent.
        fill(show.LockLandPlant.AddComponent<Fruit_Time>());
        return land;
    }
}
