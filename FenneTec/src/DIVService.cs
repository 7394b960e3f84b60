/*
 * Reads and writes the DIVS table, which holds a Title and a DIV text per DID. Each method sends
 * one SQL string through SqlHelper. Lookups copy DataTable rows into DIVS objects, while add, del
 * and update return what ExecuteNonQuery returns. Nothing is cached, so every call goes to the
 * database.
 */
using System;
using System.Collections.Generic;
using GalsanoModel;
using System.Data;
using System.Data.SqlClient;

namespace FenneTec
{
    public  class DIVService
    {
        //根据ID查询
        public static DIVS get(int DID)
        {
            // Returned as null when DID matches no row.
            DIVS d = null;
            string str = "select * from DIVS where DID=" + DID;
            using (DataTable t=SqlHelper.ExecuteDataTable(str))
            {
                foreach (DataRow r in t.Rows)
                {
                    // This lookup fills only Title and DIV and leaves DID at its default, unlike
                    // the list query below. Callers that need the key must keep the DID they
                    // passed in.
                    d=new DIVS();
                    d.Title=Convert.ToString(r["Title"]);
                    d.DIV=Convert.ToString(r["DIV"]);
                }
            }
            return d;
        }
        //查询所有
        public static IList<DIVS> get()
        {
            // An empty table gives an empty list.
            IList<DIVS> L = new List<DIVS>();
            string str = "select * from DIVS";
            using (DataTable t = SqlHelper.ExecuteDataTable(str))
            {
                foreach (DataRow r in t.Rows)
                {
                    DIVS d = new DIVS();
                    d.DID = Convert.ToInt32(r["DID"]); 
                    d.Title=Convert.ToString(r["Title"]);
                    d.DIV=Convert.ToString(r["DIV"]);
                    L.Add(d);
                }
            }
            return L;
        }
        //添加
        public static int add(DIVS d)
        {
            // DID is omitted because the schema declares it IDENTITY(1,1), so the server numbers
            // each new row.
            string str = "insert into DIVS(Title,DIV) values('" + SqlText.Quote(d.Title) + "','" + SqlText.Quote(d.DIV) + "')";
            return SqlHelper.ExecuteNonQuery(str);
        }
        //删除
        public static int del(int DID)
        {
            string str = "delete from DIVS where DID=" + DID;
            return SqlHelper.ExecuteNonQuery(str);
        }

        //更新
        public static int update(DIVS d)
        {
            // Both text columns are rewritten on every call, and DID from the object selects the
            // row.
            string str = "update DIVS set Title='"+SqlText.Quote(d.Title)+"',DIV='"+SqlText.Quote(d.DIV)+"' where DID="+d.DID;
            return SqlHelper.ExecuteNonQuery(str);
        }
    }
}
