-- dorteria: the site's SQL Server database. Column order matters: the pages insert without
-- column lists and read "select *" by index; the identity id is the last column.
create table company (
	username nvarchar(50) not null,
	pasw nvarchar(50),
	compname nvarchar(100),
	compkind nvarchar(50),
	pro nvarchar(50),
	produce nvarchar(200),
	prodkind nvarchar(50),
	addr nvarchar(200),
	p1 nvarchar(20),
	p2 nvarchar(20),
	p3 nvarchar(20),
	f1 nvarchar(20),
	f2 nvarchar(20),
	f3 nvarchar(20),
	mail nvarchar(100),
	linkman nvarchar(50),
	compintro ntext,
	compimage nvarchar(200),
	pagekind nvarchar(10),
	stime datetime,
	etime datetime,
	sendmoney int,
	id int identity(1,1) primary key
)
GO
create table comp (
	mail nvarchar(100) not null,
	pasw nvarchar(50),
	name nvarchar(50),
	sex nvarchar(10),
	addr nvarchar(200),
	phone1 nvarchar(20),
	phone2 nvarchar(20),
	phone3 nvarchar(20),
	fax1 nvarchar(20),
	fax2 nvarchar(20),
	fax3 nvarchar(20),
	mobile nvarchar(20),
	smail nvarchar(100),
	qq nvarchar(20),
	pro nvarchar(50),
	job nvarchar(50),
	ifcheck int,
	regtime datetime,
	post nvarchar(20),
	id int identity(1,1) primary key
)
GO
create table msg (
	title nvarchar(200),
	content ntext,
	compid int,
	pubtime datetime,
	kind nvarchar(50),
	id int identity(1,1) primary key
)
GO
create table ware (
	name nvarchar(100),
	kind nvarchar(50),
	simg nvarchar(200),
	bimg nvarchar(200),
	price int,
	danwei nvarchar(20),
	intro ntext,
	valid nvarchar(50),
	compid int,
	pubtime datetime,
	id int identity(1,1) primary key
)
GO
create table liuyan (
	title nvarchar(200),
	phone nvarchar(50),
	content ntext,
	name nvarchar(50),
	compid int,
	pubtime datetime,
	mail nvarchar(100),
	id int identity(1,1) primary key
)
GO
create table orders (
	ordertime datetime,
	price int,
	userid int,
	orderid nvarchar(50),
	id int identity(1,1) primary key
)
GO
create table orderitem (
	orderid nvarchar(50),
	wareid int,
	warenum int,
	ifsee nvarchar(10),
	id int identity(1,1) primary key
)
GO
create table temporder (
	userid int,
	wareid int,
	mount int,
	id int identity(1,1) primary key
)
GO
create table cpt (
	cqu nvarchar(100),
	mainboard nvarchar(100),
	neicun nvarchar(100),
	yingpan nvarchar(100),
	xianka nvarchar(100),
	xianshiqi nvarchar(100),
	ruanqu nvarchar(100),
	guangqu nvarchar(100),
	jianpan nvarchar(100),
	jixiang nvarchar(100),
	yinxiang nvarchar(100),
	qita nvarchar(100),
	price nvarchar(50),
	comp nvarchar(100),
	phone nvarchar(50)
)
GO
create table [counter] (
	countnum int
)
GO
create table manager (
	name nvarchar(50),
	pasw nvarchar(50),
	kind nvarchar(10),
	id int identity(1,1) primary key
)
GO
create table hq1 (
	kind nvarchar(50),
	id int identity(1,1) primary key
)
GO
create table hp (
	title nvarchar(200),
	content ntext,
	kind nvarchar(50),
	pubtime datetime,
	id int identity(1,1) primary key
)
GO
create table server1 (
	title nvarchar(100),
	id int identity(1,1) primary key
)
GO
create table server2 (
	title nvarchar(200),
	content ntext,
	fid int,
	id int identity(1,1) primary key
)
GO
create table runkind (
	name nvarchar(50),
	id int identity(1,1) primary key
)
GO
create table warekind (
	name nvarchar(50),
	id int identity(1,1) primary key
)
GO
create view orderview as
	select distinct orders.orderid, orders.ordertime, orders.price, orderitem.ifsee, ware.compid
	from orders, orderitem, ware
	where orders.orderid=orderitem.orderid and orderitem.wareid=ware.id
GO
insert into [counter] values(0)
GO
insert into cpt values(N'Intel 酷睿 i5',N'华硕 B660',N'16GB DDR4',N'1TB 固态硬盘',N'GTX 1650 4GB',N'23.8英寸 液晶',N'无',N'DVD刻录',N'罗技 键盘',N'航嘉 机箱',N'漫步者 音箱',N'鼠标',N'4999',N'示例电脑公司',N'010-12345678')
GO
insert into manager values(N'admin',N'admin',N'最高')
GO
