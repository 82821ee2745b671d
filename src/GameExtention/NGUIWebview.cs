/*
 * Places a native web view over the screen rectangle of an NGUI sprite. Awake gathers the sprite,
 * camera, sprite collider and UniWebView component. Init, run from Start when autoshow is ON or
 * otherwise by a caller, first turns the sprite's screen bounds into margins and then creates a
 * WebViewObject that loads a URL built from accessurl, an optional server base and a query. isinit
 * turns true only after a successful load, and ViewStat, Show and Hide do nothing until then. When
 * they do work, they switch the web view's visibility and the bgcoll object together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameExtention
{
    public class NGUIWebview : MonoBehaviour
    {

        public enum ServerMode
        {
            OFF,
            ON
        }

        public enum AutoShow
        {
            OFF,
            ON
        }

        /// <summary>
        /// ON prefixes accessurl with ServerExamination.BaseURL, and OFF uses accessurl as it
        /// stands.
        /// </summary>
        [SerializeField] private ServerMode servermode;
        [SerializeField] private string accessurl;
        [SerializeField] private AutoShow autoshow;
        /// <summary>
        /// The address that the parameterless UniWebViewReload loads.
        /// </summary>
        [SerializeField] private string reloadurl;
        [SerializeField] private UIBasicSprite ngui_sprite;
        /// <summary>
        /// Kept active exactly while the web view is shown, through IsColl2D.
        /// </summary>
        [SerializeField] private GameObject bgcoll;
        private Collider2D spritecoll2d;
        /// <summary>
        /// Each entry adds its ToString text to the query, but only when both its key and its value
        /// are non-empty.
        /// </summary>
        public List<GetDataObj> getdatas = new List<GetDataObj>();
        private UnityEngine.Camera ui_camera;
        private UniWebView uniwebview;
        public List<EventDelegate> errdelegate = new List<EventDelegate>();

        private WebViewObject webviewobj;
        private AdSettings.WebView.AdWebViewSettings.Margin margin;

        [Serializable]
        public class GetDataObj
        {
            public ActTransmission.GetData data;
            public bool isdelete;
            public bool isfoldout;

            public GetDataObj(ActTransmission.GetData newdata)
            {
                data = newdata;
                isdelete = false;
            }
        }

        /// <summary>
        /// Set true only when a non-empty URL was passed to LoadURLWithData without throwing.
        /// </summary>
        private bool isinit = false;
        private bool view_stat = false;

        #region Properties
        public ServerMode IsServerMode
        {
            get { return servermode; }
            set { servermode = value; }
        }
        #endregion

        public bool ViewStat
        {
            get { return view_stat; }
            set
            {
                // Before a successful Init the setter only logs a warning, so neither the field,
                // the collider object nor the visibility changes.
                if (!isinit)
                {
                    DebugEx.AdLogWarning("NGUIWebview--->Init Err!!");
                    return;
                }
                view_stat = value;
                IsColl2D = view_stat;
                if (webviewobj != null)
                {
                    webviewobj.SetVisibility(view_stat);
                }
            }
        }

        public bool IsColl2D
        {
            get
            {
                return bgcoll.activeSelf;
            }
            set
            {
                bgcoll.SetActive(value);
            }
        }

        private void Awake()
        {
            // For example, a time written as 10:15:30 gives the name NGUIWebview_101530.
            string time = System.DateTime.Now.ToLongTimeString().Replace(":", string.Empty);
            gameObject.name = PublicMethod.StringBuild("NGUIWebview_", time);
            if (ngui_sprite == null)
            {
                ngui_sprite = gameObject.GetComponentInChildren<UIBasicSprite>();
            }
            ui_camera = UICamera.mainCamera;
            // This may be null, in which case SetMargin adds a BoxCollider2D.
            spritecoll2d = ngui_sprite.GetComponent<Collider2D>();
            uniwebview = gameObject.GetComponent<UniWebView>();
        }

        private void Start()
        {
            if (autoshow == AutoShow.ON)
            {
                // With AutoShow OFF, Init has to be called before Show has any effect.
                Init();
            }
        }

        public void Init()
        {
            // Margins are measured first because WebViewCreate passes them to SetMargins.
            SetMargin();
            WebViewCreate();
        }

        private void SetMargin()
        {
            if (spritecoll2d == null)
            {
                // The added collider follows the sprite's size, so its bounds give the sprite's
                // extent on screen.
                spritecoll2d = ngui_sprite.gameObject.AddComponent<BoxCollider2D>();
                ngui_sprite.autoResizeBoxCollider = true;
                ngui_sprite.ResizeCollider();
            }
			var left_bottom = ui_camera.WorldToScreenPoint (spritecoll2d.bounds.min);
			var right_top = ui_camera.WorldToScreenPoint (spritecoll2d.bounds.max);

			// The values are truncated to whole pixels. On a 1080x1920 screen with corners at
			// (100,300) and (980,1500), left is 100, bottom is 300, right is 100 and top is 420.
			int left = (int)left_bottom.x;
			int bottom = (int)left_bottom.y;
            int right = Screen.width - (int)right_top.x;
			int top = Screen.height - (int)right_top.y;
			margin = new AdSettings.WebView.AdWebViewSettings.Margin (left, top, right, bottom);

            // Only the bounds were needed, so the collider is switched off once it has been
            // measured.
            spritecoll2d.enabled = false;
        }

        private string DataCreate()
        {
            if (string.IsNullOrEmpty(accessurl))
            {
                // An empty accessurl yields no query at all, not even os and aid.
                return string.Empty;
            }

            string umadata = PublicMethod.StringBuild("?os=", Constans.OS, "&aid=", Constans.and_aid);
            getdatas.ForEach(getdata =>
            {
                if (!string.IsNullOrEmpty(getdata.data.Key) && !string.IsNullOrEmpty(getdata.data.Value))
                {
                    // Nothing is inserted between entries, so each entry's text directly follows
                    // the previous one.
                    umadata = PublicMethod.StringBuild(umadata, getdata.data.ToString());
                }
            });
            return umadata;
        }

        private string GetAccessURL()
        {
            string URL = string.Empty;

            switch (servermode)
            {
                case ServerMode.ON:
                    URL = PublicMethod.StringBuild(ServerExamination.BaseURL, accessurl, DataCreate());
                    break;
                case ServerMode.OFF:
                default:
                    URL = PublicMethod.StringBuild(accessurl, DataCreate());
                    break;
            }

            Debug.Log("NGUItoWebview----->URL：" + URL);
            return URL;
        }

        private void WebViewCreate()
        {
            string webpagedata = GetAccessURL();
            // The view is created only once; calling Init again recomputes the URL and margins but
            // neither reloads nor moves an existing view.
            if (webviewobj == null)
            {
                webviewobj = gameObject.AddComponent<WebViewObject>();
                // Messages from page script are only logged.
                webviewobj.Init((string msg) =>
                {
                    Debug.Log(string.Format("CallFromJS[{0}]", msg));
                });
                webviewobj.SetMargins(margin.Left, margin.Top, margin.Right, margin.Bottom);

                try
                {
                    if (!string.IsNullOrEmpty(webpagedata))
                    {
                        webviewobj.LoadURLWithData(webpagedata);
                        isinit = true;
                    }
                    else
                    {
                        isinit = false;
                    }
                }
                catch (Exception)
                {
                    // Any exception during loading leaves ViewStat locked, just as an empty URL
                    // does.
                    isinit = false;
                }
            }
        }

        public void Show()
        {
            DebugEx.AdLog("NGUItoWebview--->Show");
            ViewStat = true;
        }

        public void Hide()
        {
            DebugEx.AdLog("NGUItoWebview--->Hide");
            ViewStat = false;
        }

        public void UniWebViewReload(string url)
        {
            // Loads into the UniWebView found in Awake, not into the WebViewObject created by
            // WebViewCreate.
            uniwebview.Load(url);
        }

        public void UniWebViewReload()
        {
            UniWebViewReload(reloadurl);
        }

    }
}
