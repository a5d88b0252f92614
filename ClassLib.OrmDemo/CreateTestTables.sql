-- 演示用的测试表：dbo.PRODUCT(产品)、dbo.PIN(入库单)、dbo.PSTORE(库存)
-- 在代替SQL Server的PostgreSQL上执行(stubs/start-db.sh)；可重复执行，已有的表与数据保留。

create table if not exists dbo.PRODUCT
(
    IDN         int          not null,
    CODE        varchar(50)  not null primary key,
    NAME        varchar(100),
    SPEC        varchar(100),
    UNIT        varchar(50),
    DESCRIPTION varchar(200)
);

-- IDN为-1时使用最大编号加一(max+1)
create or replace function dbo.PRODUCT_NEWID() returns trigger language plpgsql as $$
begin
    if new.IDN = -1 then
        select isnull(max(IDN), 0) + 1 into new.IDN from dbo.PRODUCT;
    end if;
    return new;
end
$$;

drop trigger if exists PRODUCT_NEWID on dbo.PRODUCT;
create trigger PRODUCT_NEWID before insert or update on dbo.PRODUCT
    for each row execute function dbo.PRODUCT_NEWID();

create table if not exists dbo.PIN
(
    IDN      int           not null,
    BillCode varchar(50)   not null,
    Code     varchar(50)   not null,
    Name     varchar(100),
    Spec     varchar(100),
    Unit     varchar(50),
    Price    numeric(18,2),
    Number   int,
    Operator varchar(50),
    InTime   timestamp,
    primary key (BillCode, Code)
);

create table if not exists dbo.PSTORE
(
    IDN    int           not null,
    Code   varchar(50)   not null,
    Name   varchar(100),
    Spec   varchar(100),
    Unit   varchar(50),
    Price  numeric(18,2) not null,
    Number int,
    primary key (Code, Price)
);
