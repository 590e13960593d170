/*
 * Loads and caches the tool prefabs and tool textures named by the animation-set table, attaches
 * instances of them to a character, and reads each character's per-costume animation data for
 * prefab, texture, face and placement setup. AnimationManager keeps two static caches shared by
 * every caller: LoadTools or LoadToolsAsync must fill them before attachTools or attachToolsAsync
 * runs, because the attach methods read only from these caches. CharAccessor is built from a
 * character ID and costume variant and resolves one CharAnimeData row plus a data folder. Its
 * other methods read that row: getObject loads the prefab, SetTexture builds materials and fills
 * the face-texture table, and setFace later swaps textures from that table.
 */
using System.Collections.Generic;

using UnityEngine;

using System.Collections;

namespace ModelRender
{
    public class AnimationManager
    {
        /// <summary>
        /// True only when the row's hideOnEnd field is exactly 1; any other value, including 2,
        /// counts as false.
        /// </summary>
        public static bool isHideOnEnd(int index)
        {
            return g_db.AnimeSetName[index].hideOnEnd == 1;
        }

        /// <summary>
        /// Prefab cache keyed by the bare toolName, so a tool shared by several animation rows is
        /// loaded once.
        /// </summary>
        static Dictionary<string, GameObject> m_ToolRes = new Dictionary<string, GameObject>();
        /// <summary>
        /// Texture cache keyed by the full resource path, not the tool name, so attach methods must
        /// rebuild the same path string to find an entry.
        /// </summary>
        static Dictionary<string, Texture> m_ToolTex = new Dictionary<string, Texture>();
        const string folderStem = "Prefabs/Tool/";
        const string folderStem_model = "Models/Tool/";

        /// <summary>
        /// Walks every animation-set row and loads each distinct tool prefab plus up to four
        /// numbered textures into the static caches. Rows with a null or empty toolName are
        /// skipped. A prefab that fails to load logs an error and ends the whole loop, so later
        /// rows are not cached.
        /// </summary>
        public static void LoadTools()
        {
            int maxAnime = g_db.AnimeSetName.GetSize();
            for (int i = 0; i < maxAnime; i++)
            {
                DBaccessor.ANIMESETNAME? asn = g_db.AnimeSetName[i];
                string name = asn.Value.toolName;
                if (name == null || name.Length <= 0)               { continue; }
                // Skips names already cached, which both avoids a duplicate-key exception in Add
                // and keeps a second row with the same tool from reloading it.
                if (m_ToolRes.ContainsKey(name))                    { continue; }

                string filename = folderStem + name;
                GameObject tool = Resources.Load(filename) as GameObject;
                if (tool == null) {
                    Debug.LogError("tool file load error [ " + filename + " ]");
                    break;
                } // if

                bool oldActiveState = tool.activeSelf;
                m_ToolRes.Add(name, tool);

                // 今とりあえずの苦肉の作。
                for (int j = 0; j < 4; j++) {
                    // Builds the path from the upper-cased name as folder and the original name
                    // plus a two-digit slot. For a tool named "axe" the paths run from
                    // "Models/Tool/AXE/axe_00" to "Models/Tool/AXE/axe_03".
                    string texname = folderStem_model + name.ToUpper() + "/" + name + "_" + j.ToString("D2");
                    Texture tex = Resources.Load(texname) as Texture;
                    // Absent slots are allowed; only the textures that exist enter the cache.
                    if (tex == null) {
                        continue;
                    } // if

                    int oldWidth = tex.width;
                    m_ToolTex.Add(texname, tex);
                }
            }
        }

// 非同期ロード用
        public static IEnumerator LoadToolsAsync()
        {
// 初めにモデルを持ってくる
            int maxAnime = g_db.AnimeSetName.GetSize();
            for (int i = 0; i < maxAnime; i++)
            {
                DBaccessor.ANIMESETNAME? asn = g_db.AnimeSetName[i];
                string name = asn.Value.toolName;
                if (name == null || name.Length <= 0)               { continue; }
                if (m_ToolRes.ContainsKey(name))                    { continue; }

                string filename = folderStem + name;
                // The request is polled with isDone rather than yielded directly, so this
                // coroutine resumes on the first frame after the load finishes.
                ResourceRequest la = Resources.LoadAsync(filename);
                while (!la.isDone) {
                    yield return null;
                }

                GameObject tool = la.asset as GameObject;
                if (tool == null) {
                    Debug.LogError("tool file load error [ " + filename + " ]");
                    break;
                } // if

                bool oldActiveState = tool.activeSelf;
                m_ToolRes.Add(name, tool);

                // 今とりあえずの苦肉の作。
                for (int j = 0; j < 4; j++) {
                    string texname = folderStem_model + name.ToUpper() + "/" + name + "_" + j.ToString("D2");
                    // Reuses the prefab request variable for each texture request; the prefab has
                    // already been taken from it above.
                    la = Resources.LoadAsync(texname);
                    while (!la.isDone) {
                        yield return null;
                    }
                    Texture tex = la.asset as Texture;
                    if (tex == null) {
                        continue;
                    } // if

                    int oldWidth = tex.width;
                    m_ToolTex.Add(texname, tex);
                }
            }
        }

// 一括で持ってくる
        public static Dictionary<int, ToolData> attachTools(CharData charData)
        {
            Dictionary<int, ToolData> toolobjList = null;
            toolobjList = new Dictionary<int, ToolData>();

            if (toolobjList == null) {
                Debug.LogError("memory allocation error");
                return toolobjList;
            } // if

            int maxAnime = g_db.AnimeSetName.GetSize();
            for (int i = 0; i < maxAnime; i++)
            {
                DBaccessor.ANIMESETNAME? asn = g_db.AnimeSetName[i];
                string name = asn.Value.toolName;
                if (name == null || name.Length <= 0)               { continue; }

                // A tool absent from the cache means the load step was not run or stopped early;
                // this logs and ends the loop.
                if (!m_ToolRes.ContainsKey(name)) {
                    Debug.LogError("tool file load error [ " + name + " ]");
                    break;
                } // if

                GameObject tool = GameObject.Instantiate(m_ToolRes[name]) as GameObject;
                if (tool == null) {
                    Debug.LogError("tool file load error [ " + name + " ]");
                    break;
                } // if

                // When the character refuses the object, the fresh instance is destroyed so no
                // unattached copy is left in the scene.
                if (!charData.attachObject(tool)) {
                    Object.Destroy(tool);
                    break;
                } // if

                // Rotation, position and scale come from the row's tool fields and are set after
                // the attach succeeds; the scale is uniform on all three axes.
                tool.transform.localRotation = Quaternion.Euler(new Vector3(asn.Value.toolRotationX, asn.Value.toolRotationY, asn.Value.toolRotationZ));
                tool.transform.localPosition = new Vector3(asn.Value.toolOffsetX, asn.Value.toolOffsetY, asn.Value.toolOffsetZ);
                tool.transform.localScale = new Vector3(asn.Value.toolScale, asn.Value.toolScale, asn.Value.toolScale);

                ToolData toolData = new ToolData(name, tool);
                toolobjList.Add(i, toolData);

                // Slot j here matches the two-digit suffix used when caching, so ToolData receives
                // texture j for file "_0j".
                for (int j = 0; j < 4; j++) {
                    string texname = folderStem_model + name.ToUpper() + "/" + name + "_" + j.ToString("D2");
                    if (!m_ToolTex.ContainsKey(texname)) {
                        continue;
                    } // if

                    Texture tex = m_ToolTex[texname];
                    // A cached entry that is null stops texture assignment for this tool only; the
                    // outer loop continues.
                    if (tex == null) {
                        Debug.LogError("texture not found [ " + texname + " ]");
                        break;
                    } // if

                    toolData.SetTexture(j, tex);
                }

                // Every attached tool starts inactive, so none is visible until activated
                // elsewhere.
                tool.SetActive(false);
            }

            return toolobjList;
        }



// 非同期読み込み
        public static IEnumerator attachToolsAsync(CharData charData, System.Action<Dictionary<int, ToolData>> callback)
        {
            Dictionary<int, ToolData> toolobjList = null;
            toolobjList = new Dictionary<int, ToolData>();

            if (toolobjList == null) {
                Debug.LogError("memory allocation error");
            } else {
                int maxAnime = g_db.AnimeSetName.GetSize();

                for (int i = 0; i < maxAnime; i++) {
                    DBaccessor.ANIMESETNAME? asn = g_db.AnimeSetName[i];
                    string name = asn.Value.toolName;
                    if (name == null || name.Length <= 0) {
                        continue;
                    } // if

                    if (!m_ToolRes.ContainsKey(name)) {
                        Debug.LogError("tool file load error [ " + name + " ]");
                        break;
                    } // if

                    GameObject tool = GameObject.Instantiate(m_ToolRes[name]) as GameObject;
                    if (tool == null) {
                        Debug.LogError("tool file load error [ " + name + " ]");
                        break;
                    } // if

                    if (!charData.attachObject(tool)) {
                        Object.Destroy(tool);
                        break;
                    } // if

                    tool.transform.localRotation = Quaternion.Euler(new Vector3(asn.Value.toolRotationX, asn.Value.toolRotationY, asn.Value.toolRotationZ));
                    tool.transform.localPosition = new Vector3(asn.Value.toolOffsetX, asn.Value.toolOffsetY, asn.Value.toolOffsetZ);
                    tool.transform.localScale = new Vector3(asn.Value.toolScale, asn.Value.toolScale, asn.Value.toolScale);

                    ToolData toolData = new ToolData(name, tool);
                    toolobjList.Add(i, toolData);

                    for (int j = 0; j < 4; j++) {
                        string texname = folderStem_model + name.ToUpper() + "/" + name + "_" + j.ToString("D2");
                        if (!m_ToolTex.ContainsKey(texname)) {
                            // A missing slot is skipped and later slots still apply.
                            continue;
                        } // if

                        Texture tex = m_ToolTex[texname];

                        if (tex == null) {
                            // This log shows the tool name, whereas the synchronous version logs
                            // the full texture path.
                            Debug.LogError("texture not found [ " + name + " ]");
                            break;
                        } // if

                        toolData.SetTexture(j, tex);
                    }
                    tool.SetActive(false);
                    yield return null;
                }
            }
            // 終了通知が着たら
            if (callback != null)
            {
                callback(toolobjList);
            } // if

        }


    }

    /// <summary>
    /// Wraps one character's animation-data row, chosen by character ID and costume variant, and
    /// the asset bundle its prefab and textures load from.
    /// </summary>
    public class CharAccessor
    {
        /// <summary>
        /// Fixed base Y for the dialog window, to which the row's dialogYShift is added in
        /// SetupWindow.
        /// </summary>
        private const float WINDOW_BASE_Y = -220.0f;        // ウィンドウ(UI)のY座標 (固定値)

        public int				m_charID;
        private int 			m_charAnimeDataID;
        private string			m_folderName;
        private AssetBundle		m_assetBundle;
        private FaceEnum		m_FaceEnum;
        /// <summary>
        /// Face textures indexed by (int)FaceEnum; stays null until SetTexture or SetTextureAsync
        /// finds a face mesh name, and setFace does nothing while it is null.
        /// </summary>
        private Texture[]		m_FaceTexture;

        private const float customXShift = -16;
        //dialog座標を5ずらす
        private const float customXdialogShift = -5;

        /// <summary>
        /// Picks the animation-data ID from the character definition's per-costume array, so
        /// clothVar must be a valid index into charAnimeDataID. The folder name is asserted
        /// non-empty because every texture path later is built as folder plus file name with no
        /// separator added.
        /// </summary>
        public CharAccessor(int charID, int clothVar, AssetBundle ab_in, bool forceUsePlayerGirl = false)
        {
            CharDefine charDef = CharManager.GetInstance().GetDef(charID, forceUsePlayerGirl);
            int charAnimeDataID = charDef.data.Value.charAnimeDataID[clothVar];

            m_charID = charID;
            m_assetBundle = ab_in;
            m_charAnimeDataID = charAnimeDataID;
            string folderName = g_db.CharAnimeData[m_charAnimeDataID].datafolder;
            Assert.Message(folderName != null && folderName.Length > 0, "no entry in database for charaID = " + charID);
            m_folderName = folderName;
        }
        /// <summary>
        /// Yields a single frame and does nothing else.
        /// </summary>
        public static IEnumerator LoadCharData() {
            yield return null;
        }
        /// <summary>
        /// Character ID 0 returns false without reading the definition table.
        /// </summary>
        public bool isPlayer() {
            bool ret = false;
            if (m_charID == 0) {
            }
            else if ( g_db.CharDefine[m_charID].type == DBaccessor.COMMONDEF.COMMONDEF_CTYPE_PLAYER) {
                ret = true;
            } // if
            return ret;
        }
        /// <summary>
        /// True for both the animal and pet types; ID 0 again returns false without a lookup.
        /// </summary>
        public bool isAnimal() {
            bool ret = false;
            if (m_charID == 0) {
            }
            else if (g_db.CharDefine[m_charID].type == DBaccessor.COMMONDEF.COMMONDEF_CTYPE_ANIMAL || g_db.CharDefine[m_charID].type == DBaccessor.COMMONDEF.COMMONDEF_CTYPE_PET) {
                ret = true;
            } // if
            return ret;
        }

        /// <summary>
        /// Loads the prefab asset named by the row from the bundle; the returned object is the
        /// asset itself, not a scene instance.
        /// </summary>
        public GameObject getObject()
        {
            GameObject character = null;
            Assert.Message(m_assetBundle != null, "asset bundle null");
            string objName = g_db.CharAnimeData[m_charAnimeDataID].prefab;
            character = m_assetBundle.LoadAsset(objName) as GameObject;
            Assert.Message(character != null, "prefab not found [ " + objName + " ]");
            return character;
        }

        /// <summary>
        /// Async form of getObject: polls the bundle request each frame, passes the prefab, or null
        /// when the asset is not a GameObject, to the callback, then yields one more frame.
        /// </summary>
        public IEnumerator getObjectAsync(System.Action<GameObject> callback) {
            GameObject retCharacter = null;
            Assert.Message(m_assetBundle != null, "asset bundle null");
            string objName = g_db.CharAnimeData[m_charAnimeDataID].prefab;
            AssetBundleRequest retcharcterReq  = m_assetBundle.LoadAssetAsync(objName);

            while (!retcharcterReq.isDone) {
                yield return null;
            }


            retCharacter = retcharcterReq.asset as GameObject;
            Assert.Message(retCharacter != null, "prefab not found [ " + objName + " ]");

            if (callback != null) {
                callback(retCharacter);
            }
            yield return null;
        }

        /// <summary>
        /// Positions and scales a dialog window from the row's dialogYShift and dialogScale,
        /// keeping the window's own X and Z. A null window is ignored.
        /// </summary>
        public void SetupWindow(GameObject window)
        {
            if (window == null) {
                return;
            }

            // 立ち絵の座標タブに設定されている値も参照(y方向のみ)
            // 親オブジェクト(2DS CANVAS)がZXに傾いた状態で表示されているため、XYZすべての設定が必要
            window.transform.localPosition = new Vector3(
                    window.transform.localPosition.x,
                    WINDOW_BASE_Y + g_db.CharAnimeData[m_charAnimeDataID].dialogYShift,
                    window.transform.localPosition.z);

            // 立ち絵の大きさも考慮
            float windowScale = g_db.CharAnimeData[m_charAnimeDataID].dialogScale;

            // 画面サイズの比率より、モデルを表示するキャンバスの大きさを補正
            float backGroundScale;
            float ratio = (float)Screen.width / (float)Screen.height;
            float maxRatio = 16.0f / 9.0f;        // 横長アスペクト比

            // Only screens wider than 16:9 shrink the window. At 2560x1080 the ratio is about
            // 2.370, so the factor is 1.778 / 2.370 = 0.75; at 1920x1080 the ratio equals 16:9 and
            // the factor stays 1.
            if (ratio > maxRatio) {
                backGroundScale = maxRatio / ratio;
            } else {
                backGroundScale = 1.0f;
            }

            windowScale *= backGroundScale;

            // 一番奥のオブジェクトのスケールに反映
            window.transform.localScale = new Vector3(windowScale, windowScale, windowScale);
        }





        /// <summary>
        /// Builds materials for the model's body, face and option meshes from textures in the
        /// bundle, and fills the face-texture table that setFace uses. Meshes are looked up by
        /// child name under the model, so each name in the row must match a direct-path child.
        /// </summary>
        public void SetTexture(GameObject model)
        {
            DBaccessor.CHARANIMEDATA? cad = g_db.CharAnimeData[m_charAnimeDataID];

            // ----------------
            {
                string modelname = cad.Value.body;
                string texname = cad.Value.bodytex;
                GameObject mesh = model.transform.Find(modelname).gameObject;
                Assert.Message(mesh != null, "mesh not found : " + modelname);
                SkinnedMeshRenderer renderer = mesh.GetComponent<SkinnedMeshRenderer>();
                Assert.Message(renderer != null, "renderer not found : " + modelname);
                Object tex1 = m_assetBundle.LoadAsset(m_folderName + texname);
                Texture tex = tex1 as Texture;
                Assert.Message(tex != null, "texture not found : " + m_folderName + texname);
                // The body always gets the fixed "Unlit/Texture" shader; only option meshes take a
                // shader name from the data.
                renderer.material = PrivateToolBox.getTexturedMaterial(tex, "Unlit/Texture");
            }

            // ----------------
            {
                string modelname = cad.Value.face;
                // An empty face name skips the whole face step, leaving m_FaceTexture untouched,
                // so setFace stays a no-op if it was never set.
                if (modelname.Length > 0) {
                    m_FaceTexture = new Texture[(int)FaceEnum.NUM];
                    for (int i = 0; i < (int)FaceEnum.NUM; i++) {
                        string texname = cad.Value.emotiontex[i].file;
                        // Emotion slots with no file stay null in the table; setFace logs a
                        // warning when asked for one of them.
                        if (texname == null || texname.Length <= 0) {
                        }
                        else {
                            Object tex1a = m_assetBundle.LoadAsset(m_folderName + texname);
                            m_FaceTexture[i] = tex1a as Texture;
                        } // if
                    }
                    string texname01 = cad.Value.facetex;
                    Assert.Message(model.transform.Find(modelname) != null, "model not found : " + model.name);
                    GameObject mesh = model.transform.Find(modelname).gameObject;
                    Assert.Message(mesh != null, "mesh not found : " + modelname);
                    SkinnedMeshRenderer renderer = mesh.GetComponent<SkinnedMeshRenderer>();
                    Assert.Message(renderer != null, "renderer not found : " + modelname);
                    Texture tex1 = null;
                    Texture tex2 = null;
                    {
                        Object tex1a = m_assetBundle.LoadAsset(m_folderName + texname01);
						tex1 = tex1a as Texture;
                    }
                    // Slot 0 is the initial expression. This matches m_FaceEnum's default value,
                    // which is 0, so a later setFace with that same value returns false without
                    // change.
                    tex2 = m_FaceTexture[0];
                    Assert.Message(tex1 != null, "texture not found : " + m_folderName + texname01);
                    renderer.material = PrivateToolBox.getDoubleTexturedMaterial(tex1, tex2);
                }
            }

            // ----------------
            for (int i=0; i<cad.Value.option.Length; i++) {
                DBaccessor.CHARANIMEDATA_OPTION? op = cad.Value.option[i];
                if (op.Value.model.Length <= 0) {
                    break;
                }
                string modelname = op.Value.model;
                string texname = op.Value.tex;
                string shadername = op.Value.shader;
                GameObject mesh = model.transform.Find(modelname).gameObject;
                Assert.Message(mesh != null, "mesh not found : " + modelname);
                SkinnedMeshRenderer renderer = mesh.GetComponent<SkinnedMeshRenderer>();
                Assert.Message(renderer != null, "renderer not found : " + modelname);
                Object tex1 = m_assetBundle.LoadAsset(m_folderName + texname);
                Texture tex = tex1 as Texture;
                Assert.Message(tex != null, "texture not found : " + m_folderName + texname);
                renderer.material = PrivateToolBox.getTexturedMaterial(tex, shadername);
            }
        }




        /// <summary>
        /// Coroutine form of SetTexture with the same steps and asset names; each bundle load is
        /// polled frame by frame, and one extra frame is yielded at the end.
        /// </summary>
        public IEnumerator SetTextureAsync(GameObject model)
        {
            DBaccessor.CHARANIMEDATA? cad = g_db.CharAnimeData[m_charAnimeDataID];

            // ----------------
            {
                string modelname = cad.Value.body;
                string texname = cad.Value.bodytex;

                GameObject mesh = model.transform.Find(modelname).gameObject;
                Assert.Message(mesh != null, "mesh not found : " + modelname);
                SkinnedMeshRenderer renderer = mesh.GetComponent<SkinnedMeshRenderer>();
                Assert.Message(renderer != null, "renderer not found : " + modelname);

                AssetBundleRequest la = m_assetBundle.LoadAssetAsync(m_folderName + texname);
                while (!la.isDone) {
                    yield return null;
                }
                Texture tex = (la.asset as Texture);
                Assert.Message(tex != null, "texture not found : " + m_folderName + texname);
                renderer.material = PrivateToolBox.getTexturedMaterial(tex, "Unlit/Texture");
            }

            // ----------------
            {
                string modelname = cad.Value.face;

                if (modelname.Length > 0) {
                    m_FaceTexture = new Texture[(int)FaceEnum.NUM];

                    for (int i = 0; i < (int)FaceEnum.NUM; i++) {
                        string texname = cad.Value.emotiontex[i].file;

                        if (texname == null || texname.Length <= 0) {
                        } else {
                            AssetBundleRequest la = m_assetBundle.LoadAssetAsync(m_folderName + texname);
                            while (!la.isDone) {
                                yield return null;
                            }
                            m_FaceTexture[i] = (la.asset as Texture);
                        } // if
                    }
                    string texname01 = cad.Value.facetex;
                    Assert.Message(model.transform.Find(modelname) != null, "model not found : " + model.name);
                    GameObject mesh = model.transform.Find(modelname).gameObject;
                    Assert.Message(mesh != null, "mesh not found : " + modelname);

                    SkinnedMeshRenderer renderer = mesh.GetComponent<SkinnedMeshRenderer>();
                    Assert.Message(renderer != null, "renderer not found : " + modelname);

                    Texture tex1 = null;
                    Texture tex2 = null;
                    {
                        AssetBundleRequest la = m_assetBundle.LoadAssetAsync(m_folderName + texname01);
                        while (!la.isDone) {
                            yield return null;
                        }
                        tex1 = (la.asset as Texture);
                    }
                    tex2 = m_FaceTexture[0];
                    Assert.Message(tex1 != null, "texture not found : " + m_folderName + texname01);
                    renderer.material = PrivateToolBox.getDoubleTexturedMaterial(tex1, tex2);
                }
            }

            // ----------------
            for (int i = 0; i < cad.Value.option.Length; i++) {
                DBaccessor.CHARANIMEDATA_OPTION? op = cad.Value.option[i];
                if (op.Value.model.Length <= 0) {
                    break;
                }

                string modelname = op.Value.model;
                string texname = op.Value.tex;
                string shadername = op.Value.shader;

                GameObject mesh = model.transform.Find(modelname).gameObject;
                Assert.Message(mesh != null, "mesh not found : " + modelname);

                SkinnedMeshRenderer renderer = mesh.GetComponent<SkinnedMeshRenderer>();
                Assert.Message(renderer != null, "renderer not found : " + modelname);
                AssetBundleRequest la = m_assetBundle.LoadAssetAsync(m_folderName + texname);
                while (!la.isDone) {
                    yield return null;
                }
                Texture tex = (la.asset as Texture);
                Assert.Message(tex != null, "texture not found : " + m_folderName + texname);
                renderer.material = PrivateToolBox.getTexturedMaterial(tex, shadername);
            }
            yield return null;
        }


        /// <summary>
        /// Places the model from the row's shift fields, using extra dialog shifts when ds is not
        /// OFF. With isInitialize false only the position changes, so rotation, scale and root
        /// motion keep whatever they already have.
        /// </summary>
        public void setUpPosition(GameObject model, DialogSetting ds, bool isInitialize = true)
        {
            DBaccessor.CHARANIMEDATA? cad = g_db.CharAnimeData[m_charAnimeDataID];

            // placing
            Vector3 pos;
            if (ds == DialogSetting.OFF) {
                pos = new Vector3(0, cad.Value.modelYShift, 0);
            } else {
                // With the dialog on, X is modelXShift plus the -5 dialog shift and Y adds
                // dialogModelYShift; with it off, X is 0 and Y is modelYShift alone.
                pos = new Vector3(cad.Value.modelXShift + customXdialogShift, cad.Value.modelYShift + cad.Value.dialogModelYShift, 0);
            } // if
            model.transform.localPosition = pos;

            if (isInitialize) {
                model.transform.localRotation = Quaternion.identity;
                float modelScale = cad.Value.modelScale;
                if (ds != DialogSetting.OFF) {
                    modelScale *= cad.Value.dialogModelScale;
                } // if
                // Final scale is halved after the dialog factor. For example, modelScale 2 and
                // dialogModelScale 0.8 with a dialog give 2 * 0.8 * 0.5 = 0.8 on each axis.
                modelScale *= 0.5f;
                model.transform.localScale = new Vector3(modelScale, modelScale, modelScale);
                Animator an = model.GetComponent<Animator>();
                // Requires an Animator on the model root; root motion is turned off so animation
                // does not move the placed model.
                an.applyRootMotion = false;
            }
        }



        /// <summary>
        /// Swaps the face's second texture to the expression fe and returns true only when the
        /// texture actually changed. It returns false when textures were never loaded, fe is
        /// already current, its slot is empty, or the head mesh is missing. fe must lie within 0 to
        /// FaceEnum.NUM - 1, since it indexes the table directly.
        /// </summary>
        public bool setFace(GameObject model, FaceEnum fe)
        {
            bool ret = false;
            if (m_FaceTexture == null) {
                return ret;
            }
            if (m_FaceEnum == fe) {
                return ret;
            }
            Texture tex = m_FaceTexture[(int)fe];
            if (tex == null) {
                Debug.LogWarning("face texture not found [ " + (int)fe + " ]");
                return ret;
            }
            string headname = g_db.CharAnimeData[m_charAnimeDataID].face;
            if (headname == null || headname.Length <= 0) {
                Debug.LogWarning("head not found");
                return ret;
            }
            Transform headTransform = model.transform.Find(headname);
            GameObject head = (headTransform != null) ? headTransform.gameObject : null;
            if (head == null) {
                Debug.LogWarning("head object not found [ " + headname + " ]");
                return ret;
            }
            SkinnedMeshRenderer renderer = head.GetComponent<SkinnedMeshRenderer>();
            // Reading renderer.material gives this renderer its own material instance, so the
            // change affects only this model. m_FaceEnum is updated only after the swap succeeds.
            renderer.material.SetTexture("_Texture2", tex);
            m_FaceEnum = fe;
            ret = true;
            return ret;
        }





        /// <summary>
        /// Reads the row's RToffsetX and RToffsetY; Z is always 0.
        /// </summary>
        public Vector3 getOffset()
        {
            return new Vector3(
                g_db.CharAnimeData[m_charAnimeDataID].RToffsetX,
                g_db.CharAnimeData[m_charAnimeDataID].RToffsetY,
                0);
        }
        public Vector3 getAttachModelOffset()
        {
            return new Vector3(
                g_db.CharAnimeData[m_charAnimeDataID].attachOffsetX,
                g_db.CharAnimeData[m_charAnimeDataID].attachOffsetY,
                g_db.CharAnimeData[m_charAnimeDataID].attachOffsetZ);
        }
        public float getAttachModelScale()
        {
            return g_db.CharAnimeData[m_charAnimeDataID].attachScale;
        }

        /// <summary>
        /// Reads the hold offset from the item table by itemID and does not depend on this
        /// character's data.
        /// </summary>
        public Vector3 getAttachSpriteOffset(int itemID)
        {
            return new Vector3(
            g_db.ItemInfo[itemID].HoldOffsetX,
            g_db.ItemInfo[itemID].HoldOffsetY,
            g_db.ItemInfo[itemID].HoldOffsetZ);
        }

        public int GetCharAnimeDataID() {
            return m_charAnimeDataID;
        }
    }


}
