// Stand-in for the app's Java activity (com.unity3d.player.UnityPlayer.currentActivity), not the app:
// every call is printed; a call that carries a listener is answered through it from the json file
// named after the method in the data folder (isSuccess false, with the method's name, where there is
// no such file); the land list, the seed video and the unlock video answer with UnitySendMessage.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using com.unity3d.player;
using UnityEngine;

public class MainActivity : AndroidJavaObject
{
    private static readonly Dictionary<string, string> callbacks = new Dictionary<string, string>
    {
        { "getHomeInfo", "onHomeSuccess" },
        { "getGuide", "onGetGuideSuccess" },
        { "getCardList", "onGetCardList" },
        { "addCard", "onAddCardSuccess" },
        { "getOrderData", "onOrderListSuccess" },
        { "getOrderReceive", "onOrderReceiveSuccess" },
        { "onGetRedPackList", "onRedPackListSuccess" },
        { "getWareHouseData", "onHomeWareListSuccess" },
        { "checkCloud", "onGetCheckCloud" },
        { "getCloudSpeed", "onCloudSpeedSuccess" },
        { "getUnlockLand", "onLandUnLockSuccess" },
        { "getUseAccelerators", "onUseAcceleratorsSuccess" },
        { "getVideoAcceleratorsReceive", "onIncrVideoAcceleratorsSuccess" },
    };

    private readonly string dataFolder;

    public MainActivity(string dataFolder) => this.dataFolder = dataFolder;

    public override void Call(string methodName, params object[] args)
    {
        object[] values = args.Where(a => !(a is AndroidJavaProxy)).ToArray();
        Console.WriteLine("activity: " + methodName + "(" + string.Join(", ", values) + ")");
        AndroidJavaProxy listener = args.OfType<AndroidJavaProxy>().FirstOrDefault();
        if (listener != null && callbacks.TryGetValue(methodName, out string callback))
        {
            string json = methodName == "getWareHouseData" ? read(methodName + values[0]) : read(methodName, values);
            listener.Invoke(callback, new object[] { json != null, json ?? methodName });
        }
        else if (methodName == "getListLandNew")
        {
            bool loading = (int)values[0] == 1;
            UnityPlayer.UnitySendMessage(loading ? "LoadIngGame" : "Form_land", loading ? "loadLandListSuccess" : "sycnLandListSuccess", read(methodName));
        }
        else if (methodName == "getVideoSeedReceiveNew")
        {
            UnityPlayer.UnitySendMessage("Form_land", "onVideoSeedReceiveSuccess", ((int)values[0] - 1).ToString());
        }
        else if (methodName == "lookAdVideoUnLockLand")
        {
            UnityPlayer.UnitySendMessage("Form_land", "lookAdVideoUnLockLandSuccess", "");
        }
    }

    /// <summary>
    /// The answer's id and type are the call's own, where it carries them.
    /// </summary>
    private string read(string name, params object[] values)
    {
        string file = Path.Combine(dataFolder, name + ".json");
        if (!File.Exists(file))
        {
            return null;
        }
        JsonNode json = JsonNode.Parse(File.ReadAllText(file));
        string[] keys = { "id", "type" };
        for (int i = 0; i < values.Length && i < keys.Length; i++)
        {
            json[keys[i]] = (int)values[i];
        }
        return json.ToJsonString(new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
    }
}
