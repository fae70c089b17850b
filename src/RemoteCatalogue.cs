/*
 * Moves a highlight with the arrow keys over a scrolling grid of 100 child icons, five per row
 * across twenty rows, and broadcasts the highlighted child's name on JoystickButton0. Each child's
 * first child is its highlight; it is switched off before Index changes and switched on after. The
 * field nn tracks the highlight's row and decides when the container is tweened by 796 units, once
 * for every two rows crossed. When the selection wraps between the top and bottom rows, the
 * container jumps by 7164 or moves to a fixed height. In trial mode only the first row of five is
 * reachable.
 */
using UnityEngine;

public class RemoteCatalogue : MonoBehaviour {

    public GameObject remotecontrol;
    int Index = -1;  //当前索引
    int n = 1;   //来回控制器
    float a; //来回移动值
    float b;
    /// <summary>
    /// 1-based row of the highlight, 1 through 20, updated by every non-trial move; it stays at 1
    /// when the first move only selects icon 0.
    /// </summary>
    int nn = 1;  //来回控制器取
    // Use this for initialization
    void Start()
    {
       
    }
    void OnEnable()
    {
        // The general remote menu is hidden while this grid is enabled and restored by OnDisable.
        remotecontrol.SetActive(false);
    }
    private void OnDisable()
    {
        remotecontrol.SetActive(true);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (Index != -1)
            {
                transform.GetChild(Index).GetChild(0).gameObject.SetActive(false);//上一个关掉
            }
            API.Log("上");
            // Up from row 2+ moves one row; from the top row it wraps to the same column in the
            // bottom row.
            // In trial the one row of five wraps onto itself: Up and Down keep the highlighted
            // icon (the first if none is) and don't scroll.
            if (Viewer.isTrial)
            {
                if (Index == -1)
                {
                    Index = 0;
                }
            }
            else if (Index >= 5)
            {
                Index = Index - 5;
                nn--;
            }
            else
            {
                if(Index == 0)
                {
                    Index = 95;
                }
                else if(Index == 1)
                {
                    Index = 96;
                }
                else if (Index == 2)
                {
                    Index = 97;
                }
                else if (Index == 3)
                {
                    Index = 98;
                }
                else if (Index == 4)
                {
                    Index = 99;
                }
                else if (Index == -1)
                {
                    Index = 95;
                }
                nn = 20;
                // 7164 is nine steps of 796, the total scroll taken stepping down from row 1 to
                // row 20 (scrolls at rows 3, 5, ... 19), so wrapping to the bottom row lands where
                // stepping down would.
                LeanTween.moveLocal(this.gameObject, new Vector3(transform.localPosition.x, transform.localPosition.y + 7164, transform.localPosition.z), 0.1f);
            }
            transform.GetChild(Index).GetChild(0).gameObject.SetActive(true);
            // Scrolls back one step when moving up into an even row: Up from Index 12 (row 3)
            // gives Index 7 and nn 2, and the view moves down 796. The nn != 20 test keeps the
            // wrap jump from getting an extra step.
            if (nn % 2 == 0 && nn != 20)
            {
                LeanTween.moveLocal(this.gameObject, new Vector3(transform.localPosition.x, transform.localPosition.y - 796, transform.localPosition.z), 0.2f);
            }
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            API.Log("下");
            if (Index > -1)
            {
                transform.GetChild(Index).GetChild(0).gameObject.SetActive(false);
            }
            // Indices 0 to 94 step down a row, or select 0 when nothing is selected; the bottom
            // row, 95 to 99, wraps to the same column in the top row.
            if (Index < 95)
            {
                if (Index == -1)
                {
                    Index = 0;
                }
                else if (!Viewer.isTrial)
                {
                    Index = Index + 5;
                    nn++;
                }
            }
            else
            {
                if (Index == 95)
                {
                    Index = 0;
                }
                else if (Index == 96)
                {
                    Index = 1;
                }
                else if (Index == 97)
                {
                    Index = 2;
                }
                else if (Index == 98)
                {
                    Index = 3;
                }
                else if (Index == 99)
                {
                    Index = 4;
                }
                nn = 1;
                // Wrapping to the top uses the absolute height -3980 rather than an offset, the
                // same value the Right-arrow wrap from 99 uses.
                LeanTween.moveLocal(this.gameObject, new Vector3(transform.localPosition.x, -3980, transform.localPosition.z), 0.2f);
            }
            transform.GetChild(Index).GetChild(0).gameObject.SetActive(true);
            // Scrolls up one step when entering an odd row past the first (rows 3, 5, ... 19), the
            // mirror of the Up rule.
            if (nn % 2 == 1 && nn != 1)
            {
                LeanTween.moveLocal(this.gameObject, new Vector3(transform.localPosition.x, transform.localPosition.y + 796, transform.localPosition.z), 0.2f);
            }
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            API.Log("左");
            if (Index != -1)
            {
                transform.GetChild(Index).GetChild(0).gameObject.SetActive(false);//上一个关掉
            }
            if (!Viewer.isTrial)
            {
                if (Index > 0)
                {
                    Index--;

                    Debug.Log("Index>>>>>>>" + Index);
                    // Leaving the first icon of an odd row past row 1 for the end of the row above
                    // scrolls down: Index 10 (row 3) goes to 9, the view moves down 796, and nn
                    // drops to 2.
                    if (nn % 2 == 1 && nn != 1)
                    {
                        if (Index % 5 == 4)
                        {
                            LeanTween.moveLocal(this.gameObject, new Vector3(transform.localPosition.x, transform.localPosition.y - 796, transform.localPosition.z), 0.2f);
                        }

                    }
                    if (Index % 5 == 4)
                    {
                        nn--;
                    }
                }
                else
                {
                    // From the first icon, or from no selection, Left wraps to icon 99, jumps the
                    // view to the bottom and sets row 20.
                    Index = 99;
                    LeanTween.moveLocal(this.gameObject, new Vector3(transform.localPosition.x, transform.localPosition.y + 7164, transform.localPosition.z), 0.2f);
                    nn = 20;
                }
            }
            else
            {
                if (Index > 0)
                {
                    Index--;
                }
                else
                {
                    Index = 4;
                }
            }
            transform.GetChild(Index).GetChild(0).gameObject.SetActive(true);//下一个打开
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            API.Log("右");
            if (Index > -1)
            {
                transform.GetChild(Index).GetChild(0).gameObject.SetActive(false);//上一个关掉
            }
            Debug.Log(!Viewer.isTrial);
            if (!Viewer.isTrial)
            {
                if (Index < 99)
                {
                    Index++;
                    Debug.Log("Index>>>>>>>" + Index);
                    // Stepping onto a multiple of five starts a new row; 0 is excluded, so the
                    // first selection from -1 stays on row 1.
                    if (Index % 5 == 0 && Index != 0)
                    {
                        nn++;
                    }
                }
                else
                {
                    Index = 0;
                    LeanTween.moveLocal(this.gameObject, new Vector3(transform.localPosition.x, -3980, transform.localPosition.z), 0.2f);
                    nn = 1;
                }
                transform.GetChild(Index).GetChild(0).gameObject.SetActive(true);//下一个打开
                // Entering the first icon of an odd row past row 1 scrolls up a step: 9 to 10
                // raises nn to 3 and moves the view up 796.
                if (nn % 2 == 1 && nn != 1)
                {
                    if (Index % 5 == 0)
                    {
                        LeanTween.moveLocal(this.gameObject, new Vector3(transform.localPosition.x, transform.localPosition.y + 796, transform.localPosition.z), 0.2f);
                    }
                }
            }
            else
            {
                if (Index < 4)
                {
                    Index++;
                }
                else
                {
                    Index = 0;
                }
            }
            transform.GetChild(Index).GetChild(0).gameObject.SetActive(true);//下一个打开
        }
        else if (Input.GetKeyDown(KeyCode.Menu))
        {
            // Clears the catalogue panel switch and stores home in API.loadName before loading the
            // loading scene.
            Viewer.cataloguePanelSwitch = false;
            API.loadName = "home";
            Application.LoadLevel("loading");
        }
        else if (Input.GetKeyDown(KeyCode.JoystickButton0))
        {
            if(Index != -1)
            {
                // The broadcast carries the selected child's GameObject name, not its index.
                Messenger.Broadcast<string>("CatalogueObj", transform.GetChild(Index).name);
            }
        }
    }
}
