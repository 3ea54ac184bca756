using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// What a scene file would hold: the four pages and the game's singletons, every widget that their fields name a
/// child object named after the field (m_ dropped), wired before anything is activated; then it shows what a loaded
/// scene shows at first, the HUD, the table's background and the promotion popup.
/// </summary>
public class Scene {
    static readonly string[] InTimeKeys = { "estage", "estage5", "singleMatch", "fourMatch", "FourMatch_20_50", "FourMatch_50_150", "FourMatch_100_300", "FourMatch_500_1500", "FourMatch_1000_3000", "FourMatch_5000_15000", "FourMatch_10000_30000" };
    readonly List<GameObject> roots = new List<GameObject>();
    public readonly Dictionary<string, MonoBehaviour> Pages = new Dictionary<string, MonoBehaviour>();
    public readonly P5UI_301_InTime InTime;
    public readonly P5UI_310_Mission Mission;
    public readonly P5UI_DeskTab Desk;
    public readonly P5UI_Act Act;

    public Scene() {
        InTime = Page<P5UI_301_InTime>("InTime");
        InTime.m_ItemList = InTimeKeys.Select(key => Wire(Child(InTime.gameObject, key).AddComponent<InTimeItem>())).ToArray();
        // The shop prompt holds one label for each table's coin floor.
        foreach (int floor in new[] { 0, 1000, 5000, 10000, 20000, 100000, 300000 }) {
            UILabel label = (UILabel)typeof(P5UI_301_InTime).GetField("lalabel" + floor).GetValue(InTime);
            label.transform.parent = InTime.gogotoshop.transform;
            label.text = floor.ToString();
        }
        InTime.gogotoshop.SetActive(false);
        InTime.bgshow.SetActive(false);
        Mission = Page<P5UI_310_Mission>("Mission");
        // The XP reward stands in the coin reward's row.
        Mission.ExpValue.transform.parent = Mission.CoinValue.transform;
        Desk = Page<P5UI_DeskTab>("Desk");
        GameObject template = Child(Desk.m_ScrollView.gameObject, "Item");
        template.AddComponent<UITexture>();
        Desk.m_ItemList = new[] { template.AddComponent<DeskItem>() };
        Act = Page<P5UI_Act>("Act");
        Root<MjGameControl>("Table");
        Root<Loading>("Loading").gameObject.AddComponent<UIWidget>();
        Root<TextEffect>("Notice");
        Root<MjHUD>("HUD").gameObject.SetActive(true);
        MjTextureController textures = Root<MjTextureController>("Textures");
        textures.SetWallpaper(MjSave.instance.wallpaper);
        textures.gameObject.SetActive(true);
        Act.gameObject.SetActive(true);
    }

    T Page<T>(string i_Name) where T : MonoBehaviour {
        T page = Root<T>(i_Name);
        Pages[i_Name] = page;
        return page;
    }

    T Root<T>(string i_Name) where T : MonoBehaviour {
        GameObject root = new GameObject(i_Name);
        roots.Add(root);
        return Wire(root.AddComponent<T>());
    }

    static T Wire<T>(T i_Comp) where T : Component {
        foreach (FieldInfo field in i_Comp.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
            bool isObject = field.FieldType == typeof(GameObject);
            if (!isObject && !field.FieldType.IsSubclassOf(typeof(Component))) continue;
            GameObject child = Child(i_Comp.gameObject, field.Name.StartsWith("m_") ? field.Name.Substring(2) : field.Name);
            Component widget = child.AddComponent(isObject ? typeof(UIWidget) : field.FieldType);
            field.SetValue(i_Comp, isObject ? (object)child : widget);
        }
        return i_Comp;
    }

    static GameObject Child(GameObject i_Parent, string i_Name) {
        GameObject child = new GameObject(i_Name);
        child.transform.parent = i_Parent.transform;
        child.SetActive(true);
        return child;
    }

    IEnumerable<GameObject> All() { return roots.SelectMany(root => Tree(root.transform)); }

    static IEnumerable<GameObject> Tree(Transform i_Tran) {
        yield return i_Tran.gameObject;
        foreach (Transform child in i_Tran)
            foreach (GameObject g in Tree(child)) yield return g;
    }

    static string PathOf(Transform i_Tran) {
        return i_Tran.parent == null ? i_Tran.gameObject.name : PathOf(i_Tran.parent) + "/" + i_Tran.gameObject.name;
    }

    /// <summary>
    /// The object of that name that is active in the hierarchy, or null.
    /// </summary>
    public GameObject Find(string i_Name) {
        return All().FirstOrDefault(g => g.name == i_Name && g.activeInHierarchy);
    }

    /// <summary>
    /// Clicks the active object of that name, as NGUI hands a click to its UIEventListener; false when nothing takes it.
    /// </summary>
    public bool Click(string i_Name) {
        GameObject target = Find(i_Name);
        UIEventListener listener = target == null ? null : target.GetComponent<UIEventListener>();
        if (listener == null || listener.onClick == null) return false;
        listener.onClick(target);
        return true;
    }

    /// <summary>
    /// The HUD's balance line, then each shown widget by its path, with its label's text or its texture's name.
    /// </summary>
    public string Show() {
        StringBuilder s = new StringBuilder();
        s.AppendLine("coin " + MjSave.instance.coin + " credit " + MjSave.instance.credit + " win " + MjSave.instance.win);
        foreach (GameObject g in All().Where(g => g.activeInHierarchy)) {
            UIWidget widget = g.GetComponent<UIWidget>();
            if (widget == null) continue;
            s.Append(PathOf(g.transform));
            UILabel label = widget as UILabel;
            UITexture texture = widget as UITexture;
            if (label != null) s.Append(' ').Append(label.text.Replace('\n', ' '));
            if (texture != null && texture.mainTexture != null) s.Append(' ').Append(texture.mainTexture.name);
            if (widget.alpha < 1f) s.Append(" (dimmed)");
            s.AppendLine();
        }
        return s.ToString();
    }
}
