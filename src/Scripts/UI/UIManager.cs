/*
 * Shows and hides five menu panels and fills two license text areas from VRM model metadata. The
 * odd-numbered Menu methods toggle Panel1 to Panel5 in turn, and the even-numbered ones close the
 * same panel, giving each panel a toggle and a close-only action. Menu9 also looks up the models
 * named "VRM" and "VRM-0" and reads their Vrm10Instance meta. It turns the enum and bool fields
 * into Japanese labels and writes one block of text per model. Pos_reset puts four panels back at
 * fixed x offsets and leaves them hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UniVRM10;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// These are assigned in the Inspector; every Menu method and Pos_reset uses them directly.
    /// </summary>
    [SerializeField] private GameObject Panel1;
    [SerializeField] private GameObject Panel2;
    [SerializeField] private GameObject Panel3;
    [SerializeField] private GameObject Panel4;
    [SerializeField] private GameObject Panel5;
    /// <summary>
    /// Cached model objects for Menu9; once found, they are not searched for again.
    /// </summary>
    GameObject targetObj;
    GameObject targetObj_1;
    GameObject Text_lis;
    Text text1_lis;
    GameObject Text_lis_1;
    Text text1_lis_1;

    /// <summary>
    /// Although these fields are serialized, Menu9 overwrites both with the component on the model
    /// it finds at run time.
    /// </summary>
    [SerializeField] private Vrm10Instance vrmInstance;
    [SerializeField] private Vrm10Instance vrmInstance1;

    // Start is called before the first frame update
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// This toggles on activeSelf, which reflects only the panel's own flag and not whether a
    /// parent is active.
    /// </summary>
    public void Menu1()
    {
        //Panel1がアクティブであるかどうかを判定
        if (Panel1.activeSelf)
        {
            //パネルを非アクティブにする
            Panel1.SetActive(false);
        }
        else
        {
            //パネルをアクティブにする
            Panel1.SetActive(true);       
        }              
    }
    /// <summary>
    /// Close-only counterpart of Menu1; calling it on a hidden panel has no effect.
    /// </summary>
    public void Menu2()
    {       
            //パネル1を非アクティブにする
            Panel1.SetActive(false);       
    }
    /// <summary>
    /// Menu3/Menu4, Menu5/Menu6 and Menu7/Menu8 repeat the same toggle and close pair for Panel2,
    /// Panel3 and Panel4.
    /// </summary>
    public void Menu3()
    {
        //Panel2がアクティブであるかどうかを判定
        if (Panel2.activeSelf)
        {
            //パネルを非アクティブにする
            Panel2.SetActive(false);
        }
        else
        {
            //パネルをアクティブにする
            Panel2.SetActive(true);
        }
    }
    public void Menu4()
    {
        //パネル2を非アクティブにする
        Panel2.SetActive(false);
    }
    public void Menu5()
    {
        //Panel3がアクティブであるかどうかを判定
        if (Panel3.activeSelf)
        {
            //パネルを非アクティブにする
            Panel3.SetActive(false);
        }
        else
        {
            //パネルをアクティブにする
            Panel3.SetActive(true);
        }
    }
    public void Menu6()
    {
        //パネル3を非アクティブにする
        Panel3.SetActive(false);
    }
    public void Menu7()
    {
        //Panel4がアクティブであるかどうかを判定
        if (Panel4.activeSelf)
        {
            //パネルを非アクティブにする
            Panel4.SetActive(false);
        }
        else
        {
            //パネルをアクティブにする
            Panel4.SetActive(true);
        }
    }
    public void Menu8()
    {
        //パネル4を非アクティブにする
        Panel4.SetActive(false);
    }
    /// <summary>
    /// Panel5 is toggled before any metadata is read, so its state flips even when no model is
    /// loaded and the method returns early.
    /// </summary>
    public void Menu9()
    {
        //Panel5がアクティブであるかどうかを判定
        if (Panel5.activeSelf)
        {
            //パネルを非アクティブにする
            Panel5.SetActive(false);
        }
        else
        {
            //パネルをアクティブにする
            Panel5.SetActive(true);            
        }

        // If no object named "VRM" exists, Menu9 returns here, and the "VRM-0" block below is
        // skipped as well, even when that model is present.
        if (targetObj == null)
        {
            targetObj = GameObject.Find("VRM");
            if (targetObj == null) { return; }
        }
        // The component is fetched on every call, so the meta shown is whatever Vrm10Instance the
        // cached object carries at that moment.
        vrmInstance = targetObj.GetComponent<Vrm10Instance>();
        var meta = vrmInstance.Vrm.Meta;

        if (targetObj != null)
        {
            string title = meta.Name;
            string version = meta.Version;
            // Only the first author is shown, and below only the first reference.
            string author = meta.Authors[0];
            string read_a = meta.CopyrightInformation;
            string read_c = meta.ContactInformation;
            // Count is checked first so that [0] is read only from a non-empty list; with no
            // references, the field is shown empty.
            int read_d = meta.References.Count;
            string reference = "";
            if (read_d > 0)
            {
                reference = meta.References[0];
            }
            else
            {
                reference = "";
            }
            string read_e = meta.ThirdPartyLicenses;
            // Each enum or bool is compared by its ToString text, and a value that matches none of
            // the listed names is shown as that raw name. Bools give "True" or "False", which are
            // mapped to allowed (許可) and not allowed (不許可).
            string read_f = meta.AvatarPermission.ToString();            
            if (read_f == "onlyAuthor")
            {
                read_f = "モデルの作者のみ";
            }
            else if (read_f == "onlySeparatelyLicensedPerson")
            {
                read_f = "許可されたユーザー";
            }
            else if (read_f == "everyone")
            {
                read_f = "全ユーザー";
            }
            string read_g = meta.ViolentUsage.ToString();            
            if (read_g == "True")
            {
                read_g = "許可";
            }
            else if (read_g == "False")
            {               
                read_g = "不許可";
            }
            string read_h = meta.SexualUsage.ToString();            
            if (read_h == "True")
            {
                read_h = "許可";
            }
            else if (read_h == "False")
            {
                read_h = "不許可";
            }
            // personalNonProfit is shown as not allowed, personalProfit as commercial use by
            // individuals allowed, and corporation as commercial use by individuals and companies
            // allowed.
            string read_j = meta.CommercialUsage.ToString();            
            if (read_j == "personalNonProfit")
            {
                read_j = "不許可";
            }
            else if (read_j == "personalProfit")
            {
                read_j = "個人の商用利用　許可";
            }
            else if (read_j == "corporation")
            {
                read_j = "個人・法人の商用利用　許可";
            }
            string read_k = meta.CreditNotation.ToString();            
            if (read_k == "required")
            {
                read_k = "必要";
            }
            else if (read_k == "unnecessary")
            {
                read_k = "不要";
            }
            string read_l = meta.Redistribution.ToString();            
            if (read_l == "True")
            {
                read_l = "許可";
            }
            else if (read_l == "False")
            {
                read_l = "不許可";
            }
            // The third modification level adds that redistributing a modified model is allowed.
            string read_m = meta.Modification.ToString();            
            if (read_m == "prohibited")
            {
                read_m = "不許可";
            }
            else if (read_m == "allowModification")
            {
                read_m = "許可";
            }
            else if (read_m == "allowModificationRedistribution")
            {
                read_m = "改変したモデルの再配布　許可";
            }
            string read_n = meta.OtherLicenseUrl;

            // GameObject.Find with a path returns only active objects, so if this text or any of
            // its parents is inactive, the text stays as it was.
            Text_lis = GameObject.Find("Panel_lisence/Text_lisen1");
            if (Text_lis)
            {
                text1_lis = Text_lis.GetComponent<Text>();
                // Fields are joined one per line, with a blank line before the usage permissions;
                // a null or empty meta string leaves its label with nothing after it.
                text1_lis.text = "【タイトル】 " + title + "\n【バージョン】  " + version + "\n【作者】  " + author + "\n【モデルの著作権者】  " + read_a + "\n【連絡先】  " + read_c + "\n【参照】  " + reference + "\n【サードパーティライセンス】  " + read_e + "\n\n【人格を与える許諾範囲】  " + read_f + "\n【暴力表現】  " + read_g + "\n【性的表現】  " + read_h + "\n【商用利用】  " + read_j + "\n【クレジット表記】  " + read_k + "\n【モデルの再配布】  " + read_l + "\n【モデルの改変】  " + read_m + "\n【ライセンス文書】  " + read_n;
            }

        }
        // The same steps are repeated for the second model and written to Text_lisen2.
        if (targetObj_1 == null)
        {
            targetObj_1 = GameObject.Find("VRM-0");
            if (targetObj_1 == null) { return; }
        }
        vrmInstance1 = targetObj_1.GetComponent<Vrm10Instance>();
        var meta1 = vrmInstance1.Vrm.Meta;

        if (targetObj_1 != null)
        {
            string title = meta1.Name;
            string version = meta1.Version;
            string author = meta1.Authors[0];
            string read_a = meta1.CopyrightInformation;
            string read_c = meta1.ContactInformation;
            int read_d = meta1.References.Count;
            string reference = "";
            if (read_d > 0)
            {
                reference = meta1.References[0];
            }
            else
            {
                reference = "";
            }
            string read_e = meta1.ThirdPartyLicenses;
            // The label mapping here is a copy of the one for the first model, so a change to one
            // block must be made in the other too.
            string read_f = meta1.AvatarPermission.ToString();            
            if (read_f == "onlyAuthor")
            {
                read_f = "モデルの作者のみ";
            }
            else if (read_f == "onlySeparatelyLicensedPerson")
            {
                read_f = "許可されたユーザー";
            }
            else if (read_f == "everyone")
            {
                read_f = "全ユーザー";
            }
            string read_g = meta1.ViolentUsage.ToString();            
            if (read_g == "True")
            {
                read_g = "許可";
            }
            else if (read_g == "False")
            {                
                read_g = "不許可";
            }
            string read_h = meta1.SexualUsage.ToString();            
            if (read_h == "True")
            {
                read_h = "許可";
            }
            else if (read_h == "False")
            {
                read_h = "不許可";
            }
            string read_j = meta1.CommercialUsage.ToString();            
            if (read_j == "personalNonProfit")
            {
                read_j = "不許可";
            }
            else if (read_j == "personalProfit")
            {
                read_j = "個人の商用利用　許可";
            }
            else if (read_j == "corporation")
            {
                read_j = "個人・法人の商用利用　許可";
            }
            string read_k = meta1.CreditNotation.ToString();            
            if (read_k == "required")
            {
                read_k = "必要";
            }
            else if (read_k == "unnecessary")
            {
                read_k = "不要";
            }
            string read_l = meta1.Redistribution.ToString();            
            if (read_l == "True")
            {
                read_l = "許可";
            }
            else if (read_l == "False")
            {
                read_l = "不許可";
            }
            string read_m = meta1.Modification.ToString();            
            if (read_m == "prohibited")
            {
                read_m = "不許可";
            }
            else if (read_m == "allowModification")
            {
                read_m = "許可";
            }
            else if (read_m == "allowModificationRedistribution")
            {
                read_m = "改変したモデルの再配布　許可";
            }
            string read_n = meta1.OtherLicenseUrl;

            Text_lis_1 = GameObject.Find("Panel_lisence/Text_lisen2");
            if (Text_lis_1)
            {
                text1_lis_1 = Text_lis_1.GetComponent<Text>();
                text1_lis_1.text = "【タイトル】 " + title + "\n【バージョン】  " + version + "\n【作者】  " + author + "\n【モデルの著作権者】  " + read_a + "\n【連絡先】  " + read_c + "\n【参照】  " + reference + "\n【サードパーティライセンス】  " + read_e + "\n\n【人格を与える許諾範囲】  " + read_f + "\n【暴力表現】  " + read_g + "\n【性的表現】  " + read_h + "\n【商用利用】  " + read_j + "\n【クレジット表記】  " + read_k + "\n【モデルの再配布】  " + read_l + "\n【モデルの改変】  " + read_m + "\n【ライセンス文書】  " + read_n;
            }
        }
    }
    /// <summary>
    /// Close-only counterpart of Menu9; the license text is left as it was written.
    /// </summary>
    public void Menu10()
    {
         Panel5.SetActive(false);
      
    }
    /// <summary>
    /// All four panels end hidden whatever their previous state, at x offsets of -311, -140, 162
    /// and 309 in their parents' local space; Panel5 is neither moved nor hidden.
    /// </summary>
    public void Pos_reset()
    {
        Panel1.SetActive(true);
        Panel2.SetActive(true);
        Panel3.SetActive(true);
        Panel4.SetActive(true);

        Panel1.transform.localPosition = new Vector3(-311f, 0f, 0f);
        Panel2.transform.localPosition = new Vector3(-140f, 0f, 0f);
        Panel3.transform.localPosition = new Vector3(162f, 0f, 0f);
        Panel4.transform.localPosition = new Vector3(309f, 0f, 0f);

        Panel1.SetActive(false);
        Panel2.SetActive(false);
        Panel3.SetActive(false);
        Panel4.SetActive(false);
    }
}
