/*
 * Fills a warehouse grid for the selected tab. A tab toggle calls setContentList with type 1 to 3,
 * which asks the Android activity for that type's items through an ICallBackListener proxy. The
 * reply returns through onHomeWareListResult into updateWareHouseList. Item objects are created
 * once per grid slot, kept in wareList, and afterwards refilled or hidden. clickType remembers the
 * last tab, so OnEnable reloads that tab whenever the warehouse is shown again; if the Java call
 * throws, an inline JSON list is parsed and shown instead.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class HomeWareControl : MonoBehaviour, GameListenerHelper.IHomeWareListener {
  public GameObject wareGrid;
  public GameObject wareItem; // 物品

  public GameObject[] wareList;
  public GameObject[] tabList;
  private AndroidJavaObject mainActivity;

  private void Awake() {
    AndroidJavaClass jcActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    mainActivity = jcActivity.GetStatic<AndroidJavaObject>("currentActivity");
  }

  /// <summary>
  /// Nine slot positions: four per row at y 190 and y 20, and one at y -160. Slot i uses
  /// wareItemX[i] and wareItemY[i], so slot 5 sits at (-70, 20).
  /// </summary>
  float[] wareItemX = {-220,-70,70,220,-220,-70,70,220,-220};
  float[] wareItemY = {190,190,190,190,20,20,20,20,-160};
  // Use this for initialization
  void Start () {
  }

  /// <summary>
  /// The 1-based tab type. It starts at tab 1 and changes only when setContentList finds that tab's
  /// toggle on.
  /// </summary>
  private int clickType = 1;
// onEnable会比Start()先执行 当仓库item被激活的时候执行
  void OnEnable() {
    Debug.Log("wxw");
    setContentList(clickType);
  }
  
  public void setContentList(int type) {
    // Nothing happens unless the tab's toggle is on. Type 1 reads tabList[0].
    if (tabList[type-1].GetComponent<Toggle>().isOn) {
      clickType = type;
      Debug.Log("tab"+type);

      try {
        mainActivity.Call(
            "getWareHouseData",
            new GameListenerHelper.ICallBackListener(this),
              type
       );
      } catch (System.Exception e) {
              Debug.Log("getWareHouseData ERROR" + e.Message);
              // When the call throws, tab 3 shows four entries and other tabs show nine. Each list
              // is parsed with LitJson and passed through onHomeWareListResult the same way as a
              // Java reply.
              if (type == 3) {
                LandListEntity bean =  JsonMapper.ToObject<LandListEntity>(new JsonReader("{\"landList\":[{\"id\":1,\"ownNum\":1},{\"id\":2,\"ownNum\":33},{\"id\":3,\"ownNum\":33},{\"id\":4,\"ownNum\":33}]}"));
                onHomeWareListResult(bean.landList);
              }else {
                LandListEntity bean =  JsonMapper.ToObject<LandListEntity>(new JsonReader("{\"landList\":[{\"id\":1,\"ownNum\":1},{\"id\":2,\"ownNum\":33},{\"id\":3,\"ownNum\":33},{\"id\":4,\"ownNum\":33},{\"id\":5,\"ownNum\":33},{\"id\":6,\"ownNum\":33},{\"id\":7,\"ownNum\":33},{\"id\":8,\"ownNum\":33},{\"id\":9,\"ownNum\":33}]}"));
                onHomeWareListResult(bean.landList);
              }
              
          }
    }
  }

  // 获取数据，更新数据
  private void updateWareHouseList(LandEntity[] landList) {
    if (landList != null) {
      // The loop walks every slot in wareList, not the reply; each existing slot is re-shown and
      // then filled or hidden. If the reply has 4 entries for 9 slots, slots 0-3 are filled and
      // slots 4-8 are hidden. If the reply has at least as many entries as slots, every slot is
      // filled and entries past the last slot are not shown.
      for(int i = 0; i < wareList.Length; i++) {
        if (wareList[i] != null) {
          wareList[i].SetActive(true);
        }
        if (landList.Length < wareList.Length) {
          if (i < landList.Length) { //判断一下物品的总数
            if (wareList[i] == null) {
              // A new item is created at the origin, parented to wareGrid, and then placed by
              // localPosition from the slot tables.
              GameObject item = Object.Instantiate(wareItem,new Vector2(0,0),Quaternion.identity);
              item.transform.SetParent(wareGrid.transform);
              item.transform.localPosition = new Vector2(wareItemX[i],wareItemY[i]);
              // clickType picks the setter: 1 for fruit, 2 for seed, 3 for setJsjType. Any other
              // value leaves the type unset but still sets the count.
              switch(clickType) {
                case 1:
                  item.GetComponent<WareItem>().setFruitType(landList[i].id);
                  break;
                case 2:
                  item.GetComponent<WareItem>().setSeedType(landList[i].id);
                  break;
                case 3:
                  item.GetComponent<WareItem>().setJsjType(landList[i].id);
                  break;
              }
              item.GetComponent<WareItem>().setWareNum(landList[i].ownNum);
              wareList[i] = item;
            }else {
              switch(clickType) {
                case 1:
                  wareList[i].GetComponent<WareItem>().setFruitType(landList[i].id);
                  break;
                case 2:
                  wareList[i].GetComponent<WareItem>().setSeedType(landList[i].id);
                  break;
                case 3:
                  wareList[i].GetComponent<WareItem>().setJsjType(landList[i].id);
                  break;
              }
              wareList[i].GetComponent<WareItem>().setWareNum(landList[i].ownNum);
              
          }
          }else {
             if (wareList[i] != null) { //如果仓库地块的总数大于返回的集合的长度则隐藏我这依次
              wareList[i].SetActive(false);
             }
          }
        }else if (wareList[i] == null) { //实例化地块
          GameObject item = Object.Instantiate(wareItem,new Vector2(0,0),Quaternion.identity);
          item.transform.SetParent(wareGrid.transform);
          item.transform.localPosition = new Vector2(wareItemX[i],wareItemY[i]);
          switch(clickType) {
            case 1:
              item.GetComponent<WareItem>().setFruitType(landList[i].id);
              break;
            case 2:
              item.GetComponent<WareItem>().setSeedType(landList[i].id);
              break;
            case 3:
              item.GetComponent<WareItem>().setJsjType(landList[i].id);
              break;
          }
          item.GetComponent<WareItem>().setWareNum(landList[i].ownNum);
          wareList[i] = item;
        }else {
            switch(clickType) {
                case 1:
                  wareList[i].GetComponent<WareItem>().setFruitType(landList[i].id);
                  break;
                case 2:
                  wareList[i].GetComponent<WareItem>().setSeedType(landList[i].id);
                  break;
                case 3:
                  wareList[i].GetComponent<WareItem>().setJsjType(landList[i].id);
                  break;
            }
            wareList[i].GetComponent<WareItem>().setWareNum(landList[i].ownNum);
        }

      }
    }
  }

  /// <summary>
  /// The most recent list passed to onHomeWareListResult.
  /// </summary>
  LandEntity[] tempWareList;

  public void onHomeWareListResult(LandEntity[] landList) {
    tempWareList = landList;
    Debug.Log("onHomeWareListResult" + landList.Length);
    updateWareHouseList(landList);
  }

  /// <summary>
  /// Failures are only logged, and the grid keeps its previous contents.
  /// </summary>
  public void onError (string message) {
      Debug.Log("tab" + message);
    }
}
