/*
 * Handles dragging from a palette button onto the grid. Each drag event moves the mouse reference
 * point, then either scrolls the palette content (mostly vertical motion) or starts creation
 * (mostly rightward motion), which shows a ghost image with the chosen button's icon. When the
 * drag ends, a new part is added to the diagram only if creation started and isCanCreat allows it,
 * and the diagram is then redrawn. Shared state runs through strCreating, isCreating and the old
 * mouse coordinates, and OnBtnEndDrag relies on isCreating having been set by OnBtnDrag.
 */
using UnityEngine;
using Valve.VR.InteractionSystem;
using UnityEngine.EventSystems;


public partial class _PanelDianLuTuGrid_S : MonoBehaviour 
{
    public void OnBtnDrag() 
    {
        // An empty strCreating means no palette button is active, so the drag is ignored and the
        // stored mouse position is not updated.
        if (strCreating == "")
            return;

        // The motion since the previous drag event. For example, from (100,50) to (106,52) gives
        // _x=6 and _y=2, which starts creation; from (100,50) to (101,60) gives _y=10, which
        // scrolls the content by 10.
        float _x = Lab3D.mouseX - fMouseX_Old;
        float _y = Lab3D.mouseY - fMouseY_Old;
        fMouseX_Old = Lab3D.mouseX;
        fMouseY_Old = Lab3D.mouseY;

        // Once creation has started, vertical motion no longer scrolls. The drag stays in creation
        // mode until OnBtnEndDrag clears isCreating.
        if (Mathf.Abs(_y) > Mathf.Abs(_x) && !isCreating)
        {
            gmeContent.GetComponent<RectTransform>().anchoredPosition  += new Vector2(0, _y);
            return;
        }

        // Equal motion on both axes, or motion that is mostly leftward, does nothing. This block
        // runs on every mostly-rightward event, not only the first one, so the icon is reloaded
        // and set again each time.
        if (Mathf.Abs(_y) < Mathf.Abs(_x) && _x > 0)
        {
            isCreating = true;
            gmeImageBtn.SetActive(true);
            // Maps each button name to its icon under Resources; a palette name the switch does not
            // list takes its symbol's icon, as the symbol list and the drawn parts look it up.
            strImageCreating = "电路图标/" + strCreating + "0_0";
            switch (strCreating)
                {
                    case "btnDownBus":
                        strImageCreating = "WarpPoints/BtnPics/ccqyy";
                        break;
                    case "btnWater":
                      
                        strImageCreating = "WarpPoints/BtnPics/ccyf";
                        break;
                    case "btnChoose":
              
                        strImageCreating = "WarpPoints/BtnPics/xz2";
                        break;
                    case "btnHasBeen":
     
                        strImageCreating = "WarpPoints/BtnPics/cgbcdff";
                        break;
                    case "btnParkA":
                        
                        strImageCreating = "WarpPoints/BtnPics/skA";
                        break;
                    case "btnTheBus":
                     
                        strImageCreating = "WarpPoints/BtnPics/dlc";
                        break;
                    case "btnSkyPlatform":
                     
                        strImageCreating = "WarpPoints/BtnPics/ytpt";
                        break;
                    case "btnGetCrip":
                       
                        strImageCreating = "WarpPoints/BtnPics/jspc";
                        break;
                    case "btnParkB":
                      
                        strImageCreating = "WarpPoints/BtnPics/skB";
                        break;
                    case "btnWalkTow":
                      
                        strImageCreating = "WarpPoints/BtnPics/ffxz";
                        break;
                    case "btnWalkOne":
                  
                        strImageCreating = "WarpPoints/BtnPics/zt";
                        break;
                    case "btnLibray":
                       
                        strImageCreating = "WarpPoints/BtnPics/twg";
                        break;
                    case "btnPlatform":
                       
                        strImageCreating = "WarpPoints/BtnPics/ydlcz";
                        break;
                    case "btnCommunity":
                     
                        strImageCreating = "WarpPoints/BtnPics/ssqfwzx";
                        break;
                    case "btnWait":
                     
                        strImageCreating = "WarpPoints/BtnPics/bar";
                        break;
                    case "btnPoliceA":
                       
                        strImageCreating = "WarpPoints/BtnPics/gamA";
                        break;
                    case "btnPoliceB":
                       
                        strImageCreating = "WarpPoints/BtnPics/gamB";
                        break;
                    case "btnCat":
                     
                        strImageCreating = "WarpPoints/BtnPics/mjy";
                        break;
                    case "btnCrocodile":
                        
                        strImageCreating = "WarpPoints/BtnPics/eyy";
                        break;
                    case "btnHorse":
                     
                        strImageCreating = "WarpPoints/BtnPics/ksj";
                        break;
                    case "btnFour":
                      
                        strImageCreating = "WarpPoints/BtnPics/fishc";
                        break;
                }
            if(strCreating != "")
            {
                // Resources.Load returns null when no asset exists at the path, which leaves the
                // ghost without a sprite.
                sprCreating = Resources.Load<Sprite> (strImageCreating);
                gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().sprite  = sprCreating;
                SetImageObjSprite(gmeImageBtn, strCreating);
            }
        }
    }

    /// <summary>
    /// The drag from a palette button ends: where the ghost may be placed, a part of the chosen
    /// type is added at the ghost's cell, with a terminal on its left and right edge, and drawn.
    /// </summary>
    public void OnBtnEndDrag()
    {
        // The grid cell and isCanCreat are only read here.
        if (isCreating && isCanCreat)
        {
            LabObjectDianLuTu.ElecObject elecObj = new LabObjectDianLuTu.ElecObject();
            // A fresh GUID keeps two parts of the same type, even on the same cell, distinct.
            elecObj.guid = System.Guid.NewGuid().ToString();
            elecObj.strType = strCreating;
            elecObj.strMark = "";
            elecObj.strImageName = "";
            elecObj.position = new Vector2(iGridX_ForCreat, iGridY_ForCreat);
            // The terminal arrays are sized to this count, and index i in each array describes
            // terminal i. Both terminals start enabled.
            elecObj.iJXZCount = 2;
            elecObj.vctJXZ = new Vector2[] { new Vector2(-2, 0), new Vector2(2, 0) };
            elecObj.vctJXZ_Position = new Vector2[] { new Vector2(-2, 0), new Vector2(2, 0) };
            elecObj.vctJXZ_Enable = new bool[] { true, true };
            // The part's instrument record stands on the diagram until it is made real.
            elecObj.labObj = new LabObject();
            elecObj.labObj.gmeObj = this.gameObject;
            labObjDianLuTu.elecObjs.Add(elecObj);
            // The part is added to elecObjs before the refresh so that the redraw includes it.
            ReFreshDianLuTu(0);
        }
        // isCreating is cleared whether or not a part was placed, so the next drag can scroll
        // again; strCreating is left unchanged.
        isCreating = false;
    }

}
