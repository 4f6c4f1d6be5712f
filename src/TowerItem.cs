/*
 * Lets the player buy a tower by dragging it from the panel. Pressing spawns a tower from a pool
 * if the money suffices. Dragging moves it with the pointer and snaps it to a placement spot
 * within 0.52 units. Releasing on a free spot places it and charges its cost; any other release
 * returns it to the pool. towerTransform is set on press and cleared on release, and the drag and
 * release handlers do nothing while it is null.
 */
using UnityEngine;

public class TowerItem : MonoBehaviour
{
    #region new interface
    public TowerAI tower;
    /// <summary>
    /// Distance from the pointer to the spawned tower at press time, so dragging keeps that grip
    /// point.
    /// </summary>
    Vector3 offset;
    /// <summary>
    /// Whether the last drag step snapped to a spot; an occupied spot also sets it.
    /// </summary>
    bool merge;

    MapPosition mapPosition;
    Camera cameraMain;
    Vector3 posDistance;
    Vector3 posItem;

    Transform towerTransform;

    tk2dCamera cmr;
    tk2dTextMesh txtCost;
    tk2dSprite towerSprite;

    Vector3 offsetVector3;

    void Awake()
    {
        cmr = GameManager.Instance.cameraGame;
        cameraMain = cmr.GetComponent<Camera>();
        // The cost comes from the configured prefab and overrides the serialized value, then is
        // shown with a "$" after it.
        tower.cost = TowerConfig.Instance.GetTowerPref(tower.towerAnim).cost;

        txtCost = transform.FindChild(EncryptManager.decode("Ig1aNwcaWg==")).GetComponent<tk2dTextMesh>();
        towerSprite = GetComponent<tk2dSprite>();
        txtCost.text = tower.cost + "$";
    }

    void OnMouseDown()
    {
        if (!IsEnoughCost())
        {
            return;
        }

        SettingManager.Instance.ShowGrid();
        // The panel position is scaled by orthographic size / 3.2 to get the spawn point: a size
        // of 6.4 doubles the coordinates.
        towerTransform = PathologicalGames.PoolManager.Pools[EncryptManager.decode("JhpBGBs=")].Spawn(tower.transform, transform.position * (cmr.CameraSettings.orthographicSize / 3.2f), Quaternion.identity);

        offset = towerTransform.position - cameraMain.ScreenToWorldPoint(Input.mousePosition);

        CircleTool.Instance.SetParent(towerTransform);

        // The dragged tower uses sort value 20 until placement re-sorts it from the spot's zIndex.
        Utils.SortSpriteTk2d(towerTransform.GetComponent<tk2dSprite>(), 20);

        UIMainGameManager.Instance.HidePanelTower();
        UIMainGameManager.IsTouch = true;

        TowerSound.Instance.PlayTowerSelect();

        towerTransform.GetComponent<TowerAI>().ChangeInterface();
    }

    void OnMouseDrag()
    {
        if (towerTransform == null)
        {
            return;
        }

        offsetVector3.x = offset.x;
        // Lifts the tower 0.4 units above the grip offset.
        offsetVector3.y = offset.y + 0.4f;
        offsetVector3.z = 0;

        Vector3 dragPosition = cameraMain.ScreenToWorldPoint(Input.mousePosition) + offsetVector3;
        dragPosition.z = 0;
        towerTransform.position = dragPosition;

        // Spots are checked in order, and the first one within 0.52 wins. Each miss before it
        // resets the circle colour and merge, so merge ends false when nothing is near.
        foreach (MapPosition map in MapUtils.GetAllSelectAreas())
        {
            posDistance.x = towerTransform.position.x;
            posDistance.y = towerTransform.position.y;
            posItem.x = map.position.x;
            posItem.y = map.position.y;
            posItem.z = 0;

            // Both points have z set to 0, so only x and y distance counts.
            float dis = Vector3.Distance(posDistance, posItem);

            if (dis <= 0.52f)
            {
                towerTransform.position = map.position;

                merge = true;

                mapPosition = map;

                // An occupied spot still snaps, but shows the not-allowed colour; OnMouseUp
                // refuses it.
                if (mapPosition.isPut)
                {
                    CircleTool.Instance.ColorNotMerge();
                }else
                {
                    CircleTool.Instance.ColorMerge();
                }

                break;
            }
            else
            {
                CircleTool.Instance.ColorNotMerge();
                merge = false;
            }
        }

    }

    void OnMouseUp()
    {
        if (towerTransform == null)
        {
            return;
        }

        SettingManager.Instance.HideGrid();

        // Money is checked again on release because it can change during the drag; if it has
        // dropped, the spawned tower goes back to the pool.
        if (merge && !mapPosition.isPut && IsEnoughCost())
        {
			// The spot is marked occupied so later drags cannot place on it; the cost is then
			// taken as a negative update.
			mapPosition.isPut = true;
            Tower clone = towerTransform.GetComponent<Tower>();
            clone.PutToMap();
            clone.mapPosition = mapPosition;
            // Higher spots get smaller sort values: zIndex 13 gives -12.
            Utils.SortSpriteTk2d(towerTransform.GetComponent<tk2dSprite>(),1 - mapPosition.zIndex);
			GameManager.Instance.UpdateCostGame(-clone.cost);

            TowerSound.Instance.PlayPutTowerToMap();

            if (GameSharedPref.GetCurrentLevel() == 1)
            {
                HandTutorial.Instance.Hide();
            }
            
        }
        else
        {
            // Covers no spot, an occupied spot or too little money.
            Torronor.PoolUtils.Despawn(towerTransform);

        }
        
        CircleTool.Instance.RemoveParent();

        UIMainGameManager.Instance.ShowPanelTower();
        UIMainGameManager.IsTouch = false;

        // Clearing the reference makes stray drag or release events do nothing until the next
        // press.
        towerTransform = null;
    }

    public bool IsEnoughCost()
    {
        // Having exactly the cost is enough.
        return GameManager.Instance.costGame >= tower.cost;
    }

    public void Deactived()
    {        
        // Switches to a sprite named after towerAnim plus a decoded suffix; Actived restores the
        // base sprite.
        towerSprite.SetSprite(tower.towerAnim + EncryptManager.decode("KRFHBwkLQgQK"));
    }

    public void Actived()
    {
        towerSprite.SetSprite(tower.towerAnim);
    }
    #endregion
}
