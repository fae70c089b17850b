/*
 * Sets the height of a GridLayoutGroup container to fit all its children in rows of num, then sets
 * the scrollbar to 1; it runs at Start and on each ComputeHight broadcast.
 */
using UnityEngine;
using UnityEngine.UI;

public class LineHeight : MonoBehaviour {

    public Scrollbar scrollbar;
    public int num = 5;
    // Use this for initialization
    void Start()
    {
        Messenger.AddListener("ComputeHight", ComputeHight);
        ComputeHight();
    }

    public void ComputeHight()
    {
        if (this != null)
        {
            int count = transform.childCount;  // 对象数量
            int result1 = count / num;  // 整行数
            float result2 = ((float)count / num) - result1;
            // Rounds up to whole rows: 12 children with num 5 give 2 full rows plus 0.4, so 3
            // rows.
            float yu = result2 > 0 ? result1 + 1 : result1;//取上面的整数
            float hight = GetComponent<GridLayoutGroup>().cellSize.y;  // 行高
            float space = GetComponent<GridLayoutGroup>().spacing.y;  // 间距
            float max = yu * (hight + space);  // 列表总高度
            var sizeDelta = transform.GetComponent<RectTransform>().sizeDelta; // 获取 UIPanel 的 UI 尺寸
            sizeDelta.y = max;
            transform.GetComponent<RectTransform>().sizeDelta = sizeDelta; // 设置 UI 尺寸
            scrollbar.value = 1.0f;
        }
    }
}
