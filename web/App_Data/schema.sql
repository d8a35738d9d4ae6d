-- content: articles (page 1 of the body is in content.content)
CREATE TABLE content (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  title TEXT,
  content TEXT,
  pagetitle TEXT DEFAULT '',
  lanmuid INTEGER,
  lanmuname TEXT,
  data DATETIME,
  hit INTEGER DEFAULT 0,
  istop INTEGER DEFAULT 0,
  tj INTEGER DEFAULT 0,
  isimg INTEGER DEFAULT 0,
  img TEXT DEFAULT '',
  url TEXT DEFAULT '',
  tcolor TEXT DEFAULT 'Transparent',
  author TEXT,
  luruid INTEGER,
  ip TEXT,
  source TEXT,
  keys TEXT DEFAULT '',
  jianjie TEXT,
  ispass INTEGER DEFAULT 0,
  isdel INTEGER DEFAULT 0,
  tougao INTEGER DEFAULT 0
);

-- contentpage: pages 2..n of an article
CREATE TABLE contentpage (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  artid INTEGER,
  pageindex INTEGER,
  pagetitle TEXT,
  pagecontent TEXT
);

-- contentold: legacy hit counter used only by site/up.aspx
CREATE TABLE contentold (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  hit INTEGER DEFAULT 0
);

-- lanmu: column tree; id 1 with parentid 0 is the root
CREATE TABLE lanmu (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  parentid INTEGER DEFAULT 0,
  context TEXT,
  paixu INTEGER DEFAULT 0,
  link TEXT DEFAULT '',
  pinglun INTEGER DEFAULT 0,
  tougao INTEGER DEFAULT 0
);

-- config: site settings, only row id 1 is used
CREATE TABLE config (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  siteurl TEXT,
  cachesj INTEGER,
  indexredict TEXT,
  sitename TEXT,
  qiandaohang TEXT,
  houdaohang TEXT,
  banner TEXT,
  logo TEXT,
  meta TEXT,
  bottom TEXT
);

-- master: administrators; login looks up nicheng, power 8 = super admin
CREATE TABLE master (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  Master_Name TEXT,
  Master_Password TEXT,
  nicheng TEXT,
  power INTEGER,
  pname TEXT,
  state INTEGER DEFAULT 1,
  cookiess TEXT,
  lastime DATETIME,
  lastip TEXT
);

-- iptable: blocked IP ranges
CREATE TABLE iptable (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  bip TEXT,
  eip TEXT
);

-- blog: security/audit log
CREATE TABLE blog (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  time DATETIME DEFAULT (datetime('now','localtime')),
  ip TEXT DEFAULT '',
  content TEXT
);

-- liuyan: guestbook; ispass is text
CREATE TABLE liuyan (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  uname TEXT,
  zhuti TEXT,
  neirong TEXT,
  zhuye TEXT,
  youjian TEXT,
  ip TEXT,
  time DATETIME,
  ispass TEXT DEFAULT '未审核',
  huifu TEXT DEFAULT ''
);

-- pinglun: article comments; ispass is text
CREATE TABLE pinglun (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  artid INTEGER,
  pinglun TEXT,
  ip TEXT,
  time DATETIME,
  ispass TEXT DEFAULT '未审核'
);

-- tonggao: notices
CREATE TABLE tonggao (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  title TEXT,
  content TEXT,
  muban INTEGER,
  sj DATETIME,
  hit INTEGER DEFAULT 0
);

-- jcxm: basic static pages
CREATE TABLE jcxm (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  title TEXT,
  content TEXT,
  muban INTEGER,
  sj DATETIME DEFAULT (datetime('now','localtime')),
  hit INTEGER DEFAULT 0
);

-- muban: templates; one path column per template kind (the ddlxl values in ui/muban.aspx)
CREATE TABLE muban (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  title TEXT,
  home TEXT DEFAULT '',
  list TEXT DEFAULT '',
  imglist TEXT DEFAULT '',
  show TEXT DEFAULT '',
  gglist TEXT DEFAULT '',
  sitemap TEXT DEFAULT ''
);

-- links: friend links
CREATE TABLE links (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  fenlei INTEGER,
  title TEXT,
  link TEXT,
  logo TEXT,
  paixu INTEGER
);

-- linkfl: friend link categories
CREATE TABLE linkfl (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  context TEXT
);

-- adv: ad slots, a single row
CREATE TABLE adv (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  beforelist TEXT,
  afterlist TEXT,
  beforenews TEXT,
  afternews TEXT,
  listside TEXT,
  newsside TEXT,
  innews TEXT
);

-- grjj: admin profile; addtime is culture-format text, not ISO
CREATE TABLE grjj (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  userid INTEGER,
  username TEXT,
  grjj TEXT,
  addtime TEXT
);

-- notes: per-admin notes (read only by the code)
CREATE TABLE notes (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  luruid INTEGER,
  date TEXT
);

INSERT INTO config (id, siteurl, cachesj, indexredict, sitename, qiandaohang, houdaohang, banner, logo, meta, bottom)
VALUES (1, 'http://127.0.0.1/', 60, 'site/default.aspx', '网站名称', '', '', '', '', '', '');

INSERT INTO lanmu (id, parentid, context, paixu, link, pinglun, tougao)
VALUES (1, 0, '网站首页', 0, '', 0, 0);

INSERT INTO master (id, Master_Name, Master_Password, nicheng, power, pname, state)
VALUES (1, 'admin', '7FEF6171469E80D32C0559F88B377245', 'admin', 8, '超级管理员', 1);

INSERT INTO adv (id, beforelist, afterlist, beforenews, afternews, listside, newsside, innews)
VALUES (1, '', '', '', '', '', '', '');
