/*
 * Wallpaper picker carousel. On enable it builds the list from the default wallpaper plus every
 * owned mall wallpaper, reuses or clones item objects in a row 270 units apart, and after a short
 * delay centers on the selected item. Centering on an item moves the selection to it, the arrow
 * and item clicks only request centering, and Apply sets the selected wallpaper and saves.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;
using ZallaDexLogin;

public class P5UI_DeskTab : MonoBehaviour {
    public GameObject m_RightButton;
    public GameObject m_LeftButton;
    public GameObject m_ApplyButton;

    public UIScrollView m_ScrollView;
    public UICenterOnChild m_ScrollCenter;
    public DeskItem[] m_ItemList;
    public int m_NowSelectIndex = 0;
    public int m_NowCenterIndex = 0;
    /// <summary>
    /// Ensures the listeners are attached only once, although OnEnable runs on every activation.
    /// </summary>
    bool inited = false;

	// Use this for initialization
    void Init() {
        inited = true;
        m_ScrollCenter.onCenter = OnItemCenter;
        UIEventListener.Get(m_LeftButton).onClick = OnLeftArrowClick;
        UIEventListener.Get(m_RightButton).onClick = OnRightArrowClick;
        UIEventListener.Get(m_ApplyButton).onClick = OnApplyClick;
	}
	
	void OnEnable () {
        if (!inited) Init();

        // Item 0 is both the default wallpaper entry and the template for clones.
        DeskItem tOri = m_ItemList[0];
        List<string> deskData = new List<string>();
        deskData.Add("PICITD01");

        for (int i = 0; i < P5UI_210_Mall.wallpaper.Count; i++) {
            // A wallpaper counts as owned when its item entry exists and its integer value is
            // above zero.
            if (GameServer.ItemList[P5UI_210_Mall.wallpaper[i]] != null && GameServer.ItemList[P5UI_210_Mall.wallpaper[i]].AsInt > 0) {
                deskData.Add(P5UI_210_Mall.wallpaper[i]);
            }
        }

        int tCount = deskData.Count ;
        DeskItem[] newList = new DeskItem[tCount];
        newList[0] = tOri;
        newList[0].Setup("PICITD01", false);

        for (int i = 1; i < tCount; i++) {
            // Existing objects are reused up to the old array length, and any extra slot gets a
            // clone of the template. Old entries beyond the new count are left out of the new
            // array.
            GameObject tDesk = ((m_ItemList.Length > i)
                                 ? m_ItemList[i].gameObject
                                 : GameObject.Instantiate(tOri.gameObject) as GameObject);
						tDesk.transform.parent = m_ScrollView.transform;
						tDesk.transform.localScale = Vector3.one;
            // Positions are offset from item 0, so the third entry (i = 2) sits 540 units to its
            // right.
            tDesk.transform.localPosition = new Vector3(270 * i, 0, 0) + m_ItemList[0].transform.localPosition;

            newList[i] = tDesk.GetComponent<DeskItem>();
            newList[i].Setup(deskData[i], false);
        }
        m_ItemList = newList;
        for (int i = 0; i < m_ItemList.Length; i++) {
            m_ItemList[i].Init();
            UIEventListener.Get(m_ItemList[i].gameObject).onClick = OnItemClick;
        }
        // Waits 0.3 seconds before centering, and reuses the selection index from the previous
        // enable.
        StartCoroutine(SetItemCenter(0.3f, m_ItemList[m_NowSelectIndex].transform));
    }

    void OnItemCenter(GameObject i_Go) {
        // Selection follows the centered item, so the selected and centered indices match after
        // each centering.
        m_NowCenterIndex = Array.IndexOf(m_ItemList, i_Go.GetComponent<DeskItem>());
        m_ItemList[m_NowSelectIndex].SetSelect(false);
        m_NowSelectIndex = m_NowCenterIndex;
        m_ItemList[m_NowSelectIndex].SetSelect(true);
    }

    void OnLeftArrowClick(GameObject i_Go) {
        // The left arrow centers the next higher index, and stops at the last item.
        if (m_NowCenterIndex < m_ItemList.Length - 1) {
            m_ScrollCenter.CenterOn(m_ItemList[m_NowCenterIndex+1].transform);
        }
    }

    void OnRightArrowClick(GameObject i_Go) {
        if (m_NowCenterIndex > 0) {
            m_ScrollCenter.CenterOn(m_ItemList[m_NowCenterIndex - 1].transform);
        }
    }

    void OnItemClick(GameObject i_Go) {
        m_ScrollCenter.CenterOn(i_Go.transform);
    }

    void OnApplyClick(GameObject i_Go) {
        // Applies the key of the selected item, then saves.
        MjTextureController.instance.SetWallpaper(m_ItemList[m_NowSelectIndex].GetKeyText());
        MjSave.save();
    }

    IEnumerator SetItemCenter(float i_Time, Transform i_Tran) {
        yield return new WaitForSeconds(i_Time);
        m_ScrollCenter.CenterOn(i_Tran);
    }
}
