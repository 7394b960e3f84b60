/*
 * Creates the blog's database schema and seed rows by sending long T-SQL batches through
 * SqlHelper.ExecuteNonQuery. The entry point, to, runs the steps in a fixed order: base tables,
 * added tables, navigation rows, the account, site settings, a blog type, the visit counter, the
 * style row, and last the QQ weibo tables and config rows. The order matters because every insert
 * needs a table created by an earlier step. No step checks for existing tables or rows, so the
 * method expects an empty database. A second run would hit CREATE TABLE on tables that already
 * exist.
 */
using System;
using System.Data.SqlClient;

namespace FenneTec
{
    public  class InstallService
    {
        //安装程序
        public static void to(string Name,string Pass)
        {
            get();//安装1.0数据库 
            // Runs after get() because the later inserts need tables from both batches; for
            // example, WebIP and Styles come only from Update_get.
            Update_get();//安装数据库的更新
            daohang();//数据导航
            // Name and Pass are the only caller inputs; every other seeded value is fixed in the
            // SQL.
            User(Name,Pass);//添加账号数据
            // The int results of every step are discarded, so to reports nothing about row counts.
            Web();//添加网站基本数据
            rizi();//添加日志类数据
            WebIP();//添加访问次数
            WebStyle();//网站样式
            //安装QQ微博数据
            QQweibo();
            // Must come before QQweiboConfigshuju, which alters and fills the table this step
            // creates.
            QQweiboConfig();
            QQweiboConfigshuju();
        }
        //安装数据库1.0
        public static int get()
        {
            // One batch creates BlogType, Users, Blog, Message, WebInfos, Navigation and DIVS.
            // TID, BID, MID, NID and DID are IDENTITY(1,1), so the server numbers those rows from
            // 1. Users.UID and WebInfos.WID are not IDENTITY, which is why User and Web insert the
            // key 1 themselves. Blog's DID, Tops and Ons, and Message's RVisble, default to 0.
            string str = "SET ANSI_NULLS ON  SET QUOTED_IDENTIFIER ON SET ANSI_PADDING ON CREATE TABLE [dbo].[BlogType]([TID] [int] IDENTITY(1,1) NOT NULL,[TName] [varchar](50) NOT NULL,CONSTRAINT [PK_BlogType] PRIMARY KEY CLUSTERED([TID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]  SET ANSI_PADDING OFF  /****** Object:  Table [dbo].[Users]    Script Date: 10/27/2011 17:07:19 ******/ SET ANSI_NULLS ON  SET QUOTED_IDENTIFIER ON  SET ANSI_PADDING ON  CREATE TABLE [dbo].[Users]([UID] [int] NOT NULL,[UName] [varchar](50) NOT NULL,[Password] [varchar](50) NOT NULL,[FullName] [varchar](50) NULL,	[Sex] [int] NULL,[Phone] [varchar](50) NULL,[Email] [varchar](255) NOT NULL,[JobPosition] [varchar](255) NULL,[hobby] [varchar](255) NULL,[Url] [varchar](50) NULL,[MSN] [varchar](50) NULL,[QQ] [varchar](50) NULL,[Image] [varchar](255) NULL,[Remark] [varchar](255) NULL, CONSTRAINT [PK_Users] PRIMARY KEY CLUSTERED (	[UID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]  SET ANSI_PADDING OFF  /****** Object:  Table [dbo].[Blog]    Script Date: 10/27/2011 17:07:10 ******/ SET ANSI_NULLS ON  SET QUOTED_IDENTIFIER ON  SET ANSI_PADDING ON  CREATE TABLE [dbo].[Blog](	[BID] [int] IDENTITY(1,1) NOT NULL,	[BTitle] [text] NOT NULL,	[BContent] [text] NOT NULL,	[BAuthor] [varchar](50) NOT NULL,	[BTime] [datetime] NOT NULL,	[Burl] [varchar](255) NULL,	[TID] [int] NOT NULL,	[DID] [int] NULL CONSTRAINT [DF_Blog_DID]  DEFAULT ((0)),	[Tops] [int] NULL CONSTRAINT [DF_Blog_Tops]  DEFAULT ((0)),	[Ons] [int] NULL CONSTRAINT [DF_Blog_Ons]  DEFAULT ((0)), CONSTRAINT [PK_Blog] PRIMARY KEY CLUSTERED (	[BID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]  SET ANSI_PADDING OFF  /****** Object:  Table [dbo].[Message]    Script Date: 10/27/2011 17:07:14 ******/ SET ANSI_NULLS ON  SET QUOTED_IDENTIFIER ON  SET ANSI_PADDING ON   CREATE TABLE [dbo].[Message](	[MID] [int] IDENTITY(1,1) NOT NULL,	[IP] [varchar](50) NOT NULL,	[MContent] [text] NOT NULL,	[MTime] [datetime] NOT NULL,	[RVisble] [int] NULL CONSTRAINT [DF_Message_RVisble]  DEFAULT ((0)),[RContent] [text] NULL, CONSTRAINT [PK_Message] PRIMARY KEY CLUSTERED (	[MID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF,IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] SET ANSI_PADDING OFF  /****** Object:  Table [dbo].[WebInfos]    Script Date: 10/27/2011 17:07:21 ******/ SET ANSI_NULLS ON  SET QUOTED_IDENTIFIER ON  CREATE TABLE [dbo].[WebInfos](	[WID] [int] NOT NULL,	[WebName] [text] NOT NULL,	[TitleName][text] NOT NULL,	[WebUrl] [text] NOT NULL,	[WebIcp] [text] NULL,	[WebKeys] [text] NULL,	[Remark] [text] NULL,	[music] [text] NOT NULL,	[Visble] [int] NULL,	[WCause] [text] NULL,	[WContent] [text] NULL,  CONSTRAINT [PK_WebInfos] PRIMARY KEY CLUSTERED (	[WID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF,  IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]  /****** Object:  Table [dbo].[Navigation]    Script Date: 10/27/2011 17:07:15 ******/ SET ANSI_NULLS ON  SET QUOTED_IDENTIFIER ON  SET ANSI_PADDING ON   CREATE TABLE [dbo].[Navigation](	[NID] [int] IDENTITY(1,1) NOT NULL,	[Nname] [varchar](50) NOT NULL,	[Nurl] [varchar](50) NOT NULL,	[Npid] [int] NOT NULL,	[Visble] [int] NOT NULL, CONSTRAINT [PK_Navigation] PRIMARY KEY CLUSTERED (	[NID] ASC)WITH (PAD_INDEX  = OFF,  STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]  SET ANSI_PADDING OFF  /****** Object:  Table [dbo].[DIVS]    Script Date: 10/27/2011 17:07:12 ******/ SET ANSI_NULLS ON  SET QUOTED_IDENTIFIER ON  CREATE TABLE [dbo].[DIVS](	[DID] [int] IDENTITY(1,1) NOT NULL,	[Title] [text] NOT NULL,	[DIV] [text] NULL, CONSTRAINT [PK_DIV] PRIMARY KEY CLUSTERED (	[DID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]";
            // The whole script goes out as one command, so each SET option applies in the same
            // session before the CREATE TABLE that follows it.
            return SqlHelper.ExecuteNonQuery( str );
            
        }
        //数据库的更新
        public static int Update_get()
        {
            // Adds BlogR, BlogW, Links, Styles, Sxin and WebIP. Styles.SID has no IDENTITY, so
            // WebStyle supplies SID 1, the key that StyleService reads and updates. WebIP.ID is
            // IDENTITY, so the single row from WebIP gets ID 1 on a fresh table, and WebIPService
            // relies on that ID.
            string str = "SET ANSI_NULLS ON  SET QUOTED_IDENTIFIER ON  SET ANSI_PADDING ON  CREATE TABLE [dbo].[BlogR]([RID] [int] IDENTITY(1,1) NOT NULL,[BID] [int] NOT NULL,[RAuthor] [varchar](50) NOT NULL,[RTime] [datetime] NOT NULL,[RContent] [text] NOT NULL,[RIP] [varchar](50) NULL,[RDz] [varchar](50) NULL,[AContent] [text] NULL,CONSTRAINT [PK_BlogR] PRIMARY KEY CLUSTERED([RID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY])ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] SET ANSI_PADDING OFF SET ANSI_NULLS ON SET QUOTED_IDENTIFIER ON SET ANSI_PADDING ON CREATE TABLE [dbo].[BlogW]([WID] [int] IDENTITY(1,1) NOT NULL,[BID] [int] NOT NULL,[Tag] [varchar](50) NOT NULL,[Liu] [int] NOT NULL,[Url] [text] NOT NULL,CONSTRAINT [PK_BlogW] PRIMARY KEY CLUSTERED ([WID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] SET ANSI_PADDING OFF SET ANSI_NULLS ON SET QUOTED_IDENTIFIER ON CREATE TABLE [dbo].[Links]([LID] [int] IDENTITY(1,1) NOT NULL,[LName] [text] NOT NULL,[Lurl] [text] NOT NULL,[LDesc] [text] NULL,CONSTRAINT [PK_Links] PRIMARY KEY CLUSTERED ([LID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]  SET ANSI_NULLS ON SET QUOTED_IDENTIFIER ON SET ANSI_PADDING ON CREATE TABLE [dbo].[Styles]([SID] [int] NOT NULL,[StyleName] [varchar](50) NOT NULL, CONSTRAINT [PK_Styles] PRIMARY KEY CLUSTERED ([SID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY] SET ANSI_PADDING OFF SET ANSI_NULLS ON SET QUOTED_IDENTIFIER ON SET ANSI_PADDING ON CREATE TABLE [dbo].[Sxin]([SID] [int] IDENTITY(1,1) NOT NULL,[SContent] [text] NOT NULL,[STime] [datetime] NOT NULL,[SDz] [varchar](50) NULL, CONSTRAINT [PK_Sxin] PRIMARY KEY CLUSTERED ([SID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY] SET ANSI_PADDING OFF SET ANSI_NULLS ON SET QUOTED_IDENTIFIER ON CREATE TABLE [dbo].[WebIP]([ID] [int] IDENTITY(1,1) NOT NULL,[IPNum] [int] NOT NULL,CONSTRAINT [PK_WebIP] PRIMARY KEY CLUSTERED ([ID] ASC)WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]) ON [PRIMARY]";
            return SqlHelper.ExecuteNonQuery( str );


        }
        //添加网站导航
        public static int daohang()
        {
            // Seeds seven navigation rows in one batch. NID is IDENTITY, so on a fresh table the
            // rows get 1 to 7 in insert order, and every row starts with Visble 0.
            string str = "INSERT [Navigation] ([Nname],[Nurl],[Npid],[Visble]) VALUES (N'网站首页',N'index.aspx',0,0) INSERT [Navigation] ([Nname],[Nurl],[Npid],[Visble]) VALUES (N'我的说说',N'shuo.aspx',0,0) INSERT [Navigation] ([Nname],[Nurl],[Npid],[Visble]) VALUES (N'我的日志',N'Blogs.aspx',1,0) INSERT [Navigation] ([Nname],[Nurl],[Npid],[Visble]) VALUES (N'我的相册',N'Photos.aspx',2,0) INSERT [Navigation] ([Nname],[Nurl],[Npid],[Visble]) VALUES (N'我的音乐',N'musics.aspx',3,0) INSERT [Navigation] ([Nname],[Nurl],[Npid],[Visble]) VALUES (N'DIV页面',N'#',5,0) INSERT [Navigation] ([Nname],[Nurl],[Npid],[Visble]) VALUES (N'留言',N'ly.aspx',6,0)";
            return SqlHelper.ExecuteNonQuery( str );
        }

        //添加账号数据
        public static int User(string Name,string Pass)
        {
            // Writes the one account, with UID 1. Name and Pass go through SqlText.Quote inside
            // N'' literals, and the other profile columns get fixed values. Email is NOT NULL in
            // the schema, so it has to be supplied here.
            string str = "INSERT [Users] ([UID],[UName],[Password],[FullName],[Sex],[Phone],[Email],[JobPosition],[hobby],[QQ],[Image],[Remark]) VALUES ( 1,N'"+SqlText.Quote(Name)+"',N'"+SqlText.Quote(Pass)+"',N'李明',1,N'13800000000',N'user@mail.example',N'软件开发',N'旅游',N'100000000',N'image\\ico.jpg',N'测试')";
           return SqlHelper.ExecuteNonQuery( str );
        }
        //添加网站基本数据
        public static int Web()
        {
            // Inserts the single WebInfos row, with WID 1. WebInfoService.get returns the last row
            // it reads and Update writes by WID, so this row is the one the site uses. WContent is
            // not listed, so it starts as NULL.
            string str = "INSERT [WebInfos] ([WID],[WebName],[TitleName],[WebUrl],[WebIcp],[WebKeys],[Remark],[music],[Visble],[WCause]) VALUES ( 1,N'李明博客',N'LiMing',N'http://www.blog.example',N'湘ICP备00000000号',N'oykX个人网站系统',N'oykX个人网站系统',N'0',0,N'网站正在维护...')";
            return SqlHelper.ExecuteNonQuery( str );
        }

        //添加日志类数据
        public static int rizi()
        {
            // As the first row in an IDENTITY table, this type receives TID 1 on a fresh database.
            string str = "INSERT [BlogType] ([TName]) VALUES (N'原创日志')";
            return SqlHelper.ExecuteNonQuery( str );
        }
        //添加访问次数
        public static int WebIP()
        {
            // Starts the count at 0; WebIPService.Update then adds 1 to this row, with ID 1, on
            // each call.
            string str = "INSERT [WebIP] ([IPNum]) VALUES(0)";
             return SqlHelper.ExecuteNonQuery( str);
        }
        //网站样式
        public static int WebStyle()
        {
            // SID 1 is the key that StyleService uses in both its query and its update.
            string str = "INSERT [Styles] ([SID],[StyleName]) VALUES(1,N'Black')";
            return SqlHelper.ExecuteNonQuery(str);

        }
        //安装QQ微博数据
        public static int QQweibo()
        {
            // No key or IDENTITY is declared, so QQWEIBOService.add has to supply KID itself.
            string str = "CREATE TABLE [QQWEIBO] ([KID] [int]  NOT NULL,[KEYNAME] [nvarchar]  (50) NOT NULL,[KEYPASS] [nvarchar]  (50) NOT NULL,[QQ] [nvarchar]  (50) NOT NULL)";
            return SqlHelper.ExecuteNonQuery(str);
        }
        //安装微博配置
        public static int QQweiboConfig()
        {
            // The primary key is added afterwards by QQweiboConfigshuju, so this step has to run
            // first.
            string str = "CREATE TABLE [QQWEIBO_Config] ([ID] [int]  NOT NULL,[RID] [int]  NOT NULL,[SID] [int]  NOT NULL)";
            return SqlHelper.ExecuteNonQuery(str);
        }
        //微博配置
        public static int QQweiboConfigshuju()
        {
            // Adds a nonclustered primary key on ID, then inserts rows with ID 1 and ID 2, each
            // with RID 1 and SID 1. QQWEIBO_ConfigService looks up and updates these rows by ID.
            // WITH NOCHECK skips validating existing rows, and the table is still empty at this
            // point.
            string str = "ALTER TABLE [QQWEIBO_Config] WITH NOCHECK ADD  CONSTRAINT [PK_QQWEIBO_Config] PRIMARY KEY  NONCLUSTERED ( [ID] )INSERT [QQWEIBO_Config] ([ID],[RID],[SID]) VALUES ( 1,1,1)INSERT [QQWEIBO_Config] ([ID],[RID],[SID]) VALUES ( 2,1,1)";
            return SqlHelper.ExecuteNonQuery(str);
        }
    }
}
