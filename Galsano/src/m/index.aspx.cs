/*
 * Provides the page title, made of the site name and title from webinfo() joined by " - ", and
 * str, which shortens a string for display.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Galsano.Base;
using GalsanoModel;
using BelmeRo;
using System.Text.RegularExpressions; //正则

namespace Galsano.m
{
    public partial class index : Galsano.Base.CommBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        //获取标题
        public string title()
        {
            return webinfo().WebName + " - " + webinfo().TitleName;
        }
        /// <summary>
        /// Strings over 6 characters become their first 6 plus "..", so "abcdefgh" gives
        /// "abcdef..". A null argument throws.
        /// </summary>
        public string str(string s)
        {
            string n = "";
            if (s.Length > 6)
            {
                n = s.Substring(0, 6) + "..";
            }
            else
            {
                n = s;
            }
            return n;
        }
    }
}
