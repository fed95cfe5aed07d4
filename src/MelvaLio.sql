-- The boss helper's tables, with sample rows: registration, users, after-sale and orders.
create table yy_QiYeXinXi (QiYeName varchar(100), Address varchar(200), XuLieHao varchar(200));
insert into yy_QiYeXinXi values ('示例门店', '示例地址', '');

create table yy_YongHu (Id integer primary key, UserID varchar(50), UserName varchar(50), UserValue varchar(50), UserPwd varchar(50));
insert into yy_YongHu (UserID, UserName, UserValue, UserPwd) values ('admin', '店长', '8888', '123456');

create table yy_ShouHou (Id integer primary key, ShopCode varchar(20), BillNo varchar(30), Amount decimal(18,2), SaleTime datetime);
insert into yy_ShouHou (ShopCode, BillNo, Amount, SaleTime) values ('001', 'SH0001', 35.5, '2026-12-01 10:20:00');

create table yy_DingDan (Id integer primary key, ShopCode varchar(20), OrderNo varchar(30), Amount decimal(18,2), IsClose int, OrderTime datetime);
insert into yy_DingDan (ShopCode, OrderNo, Amount, IsClose, OrderTime) values ('001', 'DD0001', 128, 0, '2026-12-01 11:00:00');
insert into yy_DingDan (ShopCode, OrderNo, Amount, IsClose, OrderTime) values ('001', 'DD0002', 66, 1, '2026-12-01 12:30:00');
