/*
 * Groups per-request state access for ASP.NET pages. StateManage is a Page subclass whose
 * constructor creates one helper each for session, application, query string, view state and
 * cookies. Its MyPage setter hands the target page to four of those helpers, and each helper
 * forwards Add, GetValue and Remove to the matching ASP.NET collection. MyPage must be set before
 * the session, application, query-string or cookie helpers are used, and
 * ViewStateHelper.MyViewState must be set separately because MyPage never touches it. A helper
 * used before that throws NullReferenceException.
 */
using System;

using System.Web;
using System.Web.SessionState;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


public class StateManage : Page 
{
    private Page myPage;
    private SessionHelper sessionHelper;
    private ApplicationHelper appHelper;
    private QueryStringHelper queryStringHelper;
    private ViewStateHelper viewStateHelper;
    private CookieHelper cookieHelper;

    /// <summary>
    /// Write-only. Assigning it rebinds four helpers at once; because the helper objects are
    /// shared, a later assignment redirects every caller holding them to the new page. It also
    /// clears QueryStringHelper's cached copy.
    /// </summary>
    public Page MyPage
    {
        set 
        { 
            myPage = value;

            sessionHelper.SessionPage = value;
            appHelper.ApplicationPage = value;
            queryStringHelper.QueryStringPage = value;
            cookieHelper.CookiePage = value;
        }
    }
    /// <summary>
    /// Creates all five helpers up front, so the getters below return objects right away, though no
    /// page is bound to them yet.
    /// </summary>
    public StateManage()
    {
        sessionHelper = new SessionHelper();
        appHelper = new ApplicationHelper();
        queryStringHelper = new QueryStringHelper();
        viewStateHelper = new ViewStateHelper();
        cookieHelper = new CookieHelper();
    }

    /// <summary>
    /// 获得Querystring
    /// </summary>
    public QueryStringHelper QuerystringHelper
    {   
        get
        {
            if(queryStringHelper == null)
            {
                throw new Exception("QuerystringHelper is null");
            }

            return queryStringHelper;
        }
    }
    /// <summary>
    /// 获得Session 
    /// </summary>
    public SessionHelper SeSsionHelper
    {
        get
        {
            if (sessionHelper == null)
            {
                throw new Exception("SessionHelper is null");
            }

            return sessionHelper;
        }
    }
    /// <summary>
    /// 获得Application
    /// </summary>
    public ApplicationHelper AppHelper
    {
        get
        {
            if (appHelper == null)
            {
                throw new Exception("ApplicationHelper is null");
            }

            return appHelper;
        }
    }
    /// <summary>
    /// 获得ViewState
    /// </summary>
    public ViewStateHelper ViewstateHelper
    {
        get
        {
        if (viewStateHelper == null)
            {
                throw new Exception("ViewStateHelper is null");
            }
            
            return viewStateHelper;
        }

    }
    /// <summary>
    /// 获得Cookie
    /// </summary>
    public CookieHelper Cookiehelper
    {
        get
        {
            if (cookieHelper == null)
            {
                throw new Exception("CookieHelper is null");
            }

            return cookieHelper;
        }
    } 

    /// <summary>
    /// GetValue returns null for a key never added, and Add overwrites the value of an existing
    /// key.
    /// </summary>
    public class SessionHelper
    {
        private Page sessionPage;
        public Page SessionPage
        {
            set
            {
                sessionPage = value;
            }
        }
        public SessionHelper()
        {
        }

        /// <summary>
        /// 添加Session,key为Session的名称
        /// </summary>
        public virtual void Add(string key,object keyValue)
        {
            //添加Session
            sessionPage.Session[key] = keyValue;
        }
        /// <summary>
        /// 根据key得到指定的Session的值
        /// </summary>
        public virtual object GetValue(string key)
        {
            return sessionPage.Session[key];
        }

        /// <summary>
        /// 删除指定name的Session
        /// </summary>
        public virtual void Remove(string key)
        {
            sessionPage.Session.Remove(key);
        }
    }

    /// <summary>
    /// Wraps the StateBag assigned through MyViewState. Every member, ViewStateCount included,
    /// throws NullReferenceException until it is set.
    /// </summary>
    public class ViewStateHelper
    {
        private StateBag myViewState;
        public StateBag MyViewState
        {
            set
            {
                myViewState = value;
            }
        }
        public ViewStateHelper()
        {
        }

        public int ViewStateCount
        {
            get
            {
                return myViewState.Count;
            }
        }
        /// <summary>
        /// 添加ViewState
        /// </summary>
        public void Add(string key, object keyValue)
        {
            myViewState.Add(key, keyValue);
        }

        /// <summary>
        /// 得到指定的ViewState的值
        /// </summary>
        public object GetValue(string key)
        {
            // Returns null when the key is absent.
            return myViewState[key];
        }

        /// <summary>
        /// 删除指定的ViewState
        /// </summary>
        public void Remove(string key)
        {
            myViewState.Remove(key);
        }
    }

    /// <summary>
    /// Application state is shared by all users and requests of the web application, so values
    /// added here are visible site-wide.
    /// </summary>
    public class ApplicationHelper
    {
        private Page applicationPage;
        public Page ApplicationPage
        {
            set
            {
                applicationPage = value;
            }
        }
        public ApplicationHelper()
        {
        }

        /// <summary>
        /// 添加Application
        /// </summary>
        public  void Add(string key, object keyValue)
        {
            applicationPage.Application.Add(key, keyValue);
        }

        /// <summary>
        /// 得到指定的Application
        /// </summary>
        public object GetValue(string key)
        {
            return applicationPage.Application[key];
        }

        /// <summary>
        /// 删除指定的Application
        /// </summary>
        public  void Remove(string key)
        {
            applicationPage.Application.Remove(key);
        }
    }

    /// <summary>
    /// Values come from a writable copy of the query string of the current request, taken on first
    /// use; Add and Remove change that copy. GetValue returns null when the key is absent, and the
    /// values joined by commas when the key repeats.
    /// </summary>
    public class QueryStringHelper  
    {
        private Page queryStringPage;
        private System.Collections.Specialized.NameValueCollection queryString;
        public Page QueryStringPage
        {
            set
            {
                queryStringPage = value;
                // Clearing the copy makes the next access copy the new page's query string instead
                // of keeping values from the previous page.
                queryString = null;
            }
        }
        private System.Collections.Specialized.NameValueCollection QueryString
        {
            get
            {
                if (queryString == null)
                {
                    // Request.QueryString is read-only, so a copy is built to let Add and Remove
                    // work. Changes stay in this copy and never alter the request itself.
                    queryString = new System.Collections.Specialized.NameValueCollection(queryStringPage.Request.QueryString);
                }
                return queryString;
            }
        }
        public QueryStringHelper()
        {
        }

        /// <summary>
        /// 根据Key得到Querystring的值
        /// </summary>
        public string GetValue(string key)
        {
            return QueryString[key];
        }

        /// <summary>
        /// 添加到Querystring
        /// </summary>
        public void Add(string key, string keyValue)
        {
            // NameValueCollection.Add appends to an existing key: with ?a=1, Add("a","2") makes
            // GetValue("a") return "1,2".
            QueryString.Add(key, keyValue);
        }

        /// <summary>
        /// 删除Querystring
        /// </summary>
        public void Remove(string key)
        {
            QueryString.Remove(key);
        }
    }

    /// <summary>
    /// Reads cookies from the request and sends them on the response. GetValue returns null when
    /// the cookie is absent rather than throwing.
    /// </summary>
    public class CookieHelper
    {
        private Page cookiePage;
        public Page CookiePage
        {
            set
            {
                cookiePage = value;
            }
        }
        public CookieHelper()
        {
        }

        /// <summary>
        /// 得到指定key的Cookie的值
        /// </summary>
        public string GetValue(string key)
        {
            HttpCookie cookie = cookiePage.Request.Cookies[key];
            return cookie == null ? null : cookie.Value;
        }

        /// <summary>
        /// 设置Cookie的值
        /// </summary>
        public void  Add(string key, string keyValue)
        {
            // No Expires is set, so the browser keeps this cookie only for its own session.
            HttpCookie mycookie = new HttpCookie(key, keyValue);
            cookiePage.Response.Cookies.Add(mycookie);
        }


        /// <summary>
        /// 删除Cookie
        /// </summary>
        public void Remove(string key)
        {
            HttpCookie mycookie = new HttpCookie(key);
            // An expiry date one day in the past tells the browser to discard the cookie; the
            // value sent is empty.
            mycookie.Expires = DateTime.Now.AddDays(-1);
            cookiePage.Response.Cookies.Add(mycookie);
        }
    }
}
