-- A stand-in for SQL Server that speaks TDS and runs statements on PostgreSQL: what every database gets so that T-SQL runs on it.
CREATE SCHEMA IF NOT EXISTS dbo;
CREATE SCHEMA IF NOT EXISTS sys;

-- tinyint columns keep their own type, so that results go back as tinyint
DO $$ BEGIN
	IF NOT EXISTS (SELECT 1 FROM pg_type t JOIN pg_namespace n ON n.oid = t.typnamespace WHERE n.nspname = 'dbo' AND t.typname = 'tinyint') THEN
		CREATE DOMAIN dbo.tinyint AS smallint CHECK (VALUE BETWEEN 0 AND 255);
	END IF;
END $$;

-- text columns and parameters are citext, so that text compares without regard to case as SQL Server's default collation does;
-- a column of varchar(n) refuses longer text as varchar(n) does
CREATE EXTENSION IF NOT EXISTS citext SCHEMA public;
CREATE OR REPLACE FUNCTION dbo.check_length(v text, n integer) RETURNS boolean LANGUAGE plpgsql IMMUTABLE AS $$
BEGIN
	IF length(rtrim(v, ' ')) > n THEN RAISE EXCEPTION 'value too long for type character varying(%)', n USING ERRCODE = '22001'; END IF;
	RETURN true;
END $$;

-- bit columns take 1 and 0, and compare with them
UPDATE pg_catalog.pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
CREATE OR REPLACE FUNCTION dbo.bool_eq_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE OR REPLACE FUNCTION dbo.bool_ne_int(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
CREATE OR REPLACE FUNCTION dbo.int_eq_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) = $2';
CREATE OR REPLACE FUNCTION dbo.int_ne_bool(integer, boolean) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT ($1 <> 0) <> $2';
-- string + string
CREATE OR REPLACE FUNCTION dbo.text_concat(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
DO $$ BEGIN
	IF NOT EXISTS (SELECT 1 FROM pg_operator o JOIN pg_namespace n ON n.oid = o.oprnamespace WHERE n.nspname = 'dbo') THEN
		CREATE OPERATOR dbo.= (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = dbo.bool_eq_int);
		CREATE OPERATOR dbo.<> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = dbo.bool_ne_int);
		CREATE OPERATOR dbo.= (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = dbo.int_eq_bool);
		CREATE OPERATOR dbo.<> (LEFTARG = integer, RIGHTARG = boolean, FUNCTION = dbo.int_ne_bool);
		CREATE OPERATOR dbo.+ (LEFTARG = text, RIGHTARG = text, FUNCTION = dbo.text_concat);
	END IF;
END $$;

-- COUNT gives int and SUM of int gives int, as in T-SQL
CREATE OR REPLACE AGGREGATE dbo.count(*) (SFUNC = int4inc, STYPE = integer, INITCOND = '0');
CREATE OR REPLACE FUNCTION dbo.count_step(integer, anyelement) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $2 IS NULL THEN $1 ELSE $1 + 1 END';
CREATE OR REPLACE AGGREGATE dbo.count(anyelement) (SFUNC = dbo.count_step, STYPE = integer, INITCOND = '0');
CREATE OR REPLACE AGGREGATE dbo.sum(integer) (SFUNC = int4pl, STYPE = integer);
CREATE OR REPLACE FUNCTION dbo.sum_smallint(integer, smallint) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $2 IS NULL THEN $1 ELSE COALESCE($1, 0) + $2 END';
CREATE OR REPLACE AGGREGATE dbo.sum(smallint) (SFUNC = dbo.sum_smallint, STYPE = integer);
CREATE OR REPLACE AGGREGATE dbo.sum(bigint) (SFUNC = int8pl, STYPE = bigint);
CREATE OR REPLACE FUNCTION dbo.sum_real(double precision, real) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT CASE WHEN $2 IS NULL THEN $1 ELSE COALESCE($1, 0) + $2 END';
CREATE OR REPLACE AGGREGATE dbo.sum(real) (SFUNC = dbo.sum_real, STYPE = double precision);

-- T-SQL functions
-- GETDATE() keeps datetime's 1/300 s, so that the value reads back the same through datetime parameters
CREATE OR REPLACE FUNCTION dbo.getdate() RETURNS timestamp LANGUAGE sql STABLE AS $$
	SELECT date_trunc('second', t) + floor(round(extract(microseconds FROM t - date_trunc('second', t)) * 300 / 1000000) * 10000 / 3) * interval '1 microsecond'
	FROM (SELECT statement_timestamp()::timestamp AS t) AS now
$$;
CREATE OR REPLACE FUNCTION dbo.sysdatetime() RETURNS timestamp LANGUAGE sql STABLE AS 'SELECT statement_timestamp()::timestamp';
CREATE OR REPLACE FUNCTION dbo.getutcdate() RETURNS timestamp LANGUAGE sql STABLE AS $$SELECT statement_timestamp() AT TIME ZONE 'UTC'$$;
CREATE OR REPLACE FUNCTION dbo.newid() RETURNS uuid LANGUAGE sql VOLATILE AS 'SELECT gen_random_uuid()';
CREATE OR REPLACE FUNCTION dbo.len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$SELECT length(rtrim($1, ' '))$$;
CREATE OR REPLACE FUNCTION dbo.datalength(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT octet_length($1)';
CREATE OR REPLACE FUNCTION dbo.datalength(bytea) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT length($1)';
CREATE OR REPLACE FUNCTION dbo.charindex(text, text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT strpos($2, $1)';
CREATE OR REPLACE FUNCTION dbo.charindex(text, text, integer) RETURNS integer LANGUAGE sql IMMUTABLE AS
	'SELECT CASE WHEN strpos(substr($2, greatest($3, 1)), $1) = 0 THEN 0 ELSE strpos(substr($2, greatest($3, 1)), $1) + greatest($3, 1) - 1 END';
CREATE OR REPLACE FUNCTION dbo.space(integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$SELECT repeat(' ', $1)$$;
CREATE OR REPLACE FUNCTION dbo.replicate(text, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT repeat($1, $2)';
CREATE OR REPLACE FUNCTION dbo.unicode(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT ascii($1)';
CREATE OR REPLACE FUNCTION dbo.round(double precision, integer) RETURNS double precision LANGUAGE sql IMMUTABLE AS 'SELECT round($1::numeric, $2)::double precision';
CREATE OR REPLACE FUNCTION dbo.isnumeric(text) RETURNS integer LANGUAGE sql IMMUTABLE AS
	$$SELECT CASE WHEN $1 ~ '^\s*[-+]?([0-9]+\.?[0-9]*|\.[0-9]+)([eE][-+]?[0-9]+)?\s*$' THEN 1 ELSE 0 END$$;
CREATE OR REPLACE FUNCTION dbo.year(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM $1)::integer';
CREATE OR REPLACE FUNCTION dbo.month(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(month FROM $1)::integer';
CREATE OR REPLACE FUNCTION dbo.day(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(day FROM $1)::integer';

CREATE OR REPLACE FUNCTION dbo.dateadd(part text, n double precision, d timestamp) RETURNS timestamp LANGUAGE sql IMMUTABLE AS $$
	SELECT d + trunc(n) * CASE part
		WHEN 'year' THEN interval '1 year' WHEN 'yy' THEN interval '1 year' WHEN 'yyyy' THEN interval '1 year'
		WHEN 'quarter' THEN interval '3 months' WHEN 'qq' THEN interval '3 months' WHEN 'q' THEN interval '3 months'
		WHEN 'month' THEN interval '1 month' WHEN 'mm' THEN interval '1 month' WHEN 'm' THEN interval '1 month'
		WHEN 'week' THEN interval '7 days' WHEN 'wk' THEN interval '7 days' WHEN 'ww' THEN interval '7 days'
		WHEN 'hour' THEN interval '1 hour' WHEN 'hh' THEN interval '1 hour'
		WHEN 'minute' THEN interval '1 minute' WHEN 'mi' THEN interval '1 minute' WHEN 'n' THEN interval '1 minute'
		WHEN 'second' THEN interval '1 second' WHEN 'ss' THEN interval '1 second' WHEN 's' THEN interval '1 second'
		WHEN 'millisecond' THEN interval '1 millisecond' WHEN 'ms' THEN interval '1 millisecond'
		WHEN 'microsecond' THEN interval '1 microsecond' WHEN 'mcs' THEN interval '1 microsecond'
		ELSE interval '1 day' END
$$;

CREATE OR REPLACE FUNCTION dbo.datepart(part text, d timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
	SELECT CASE part
		WHEN 'year' THEN extract(year FROM d) WHEN 'yy' THEN extract(year FROM d) WHEN 'yyyy' THEN extract(year FROM d)
		WHEN 'quarter' THEN extract(quarter FROM d) WHEN 'qq' THEN extract(quarter FROM d) WHEN 'q' THEN extract(quarter FROM d)
		WHEN 'month' THEN extract(month FROM d) WHEN 'mm' THEN extract(month FROM d) WHEN 'm' THEN extract(month FROM d)
		WHEN 'dayofyear' THEN extract(doy FROM d) WHEN 'dy' THEN extract(doy FROM d) WHEN 'y' THEN extract(doy FROM d)
		WHEN 'day' THEN extract(day FROM d) WHEN 'dd' THEN extract(day FROM d) WHEN 'd' THEN extract(day FROM d)
		WHEN 'week' THEN (extract(doy FROM d) + extract(dow FROM date_trunc('year', d)) - 1)::integer / 7 + 1
		WHEN 'wk' THEN (extract(doy FROM d) + extract(dow FROM date_trunc('year', d)) - 1)::integer / 7 + 1
		WHEN 'ww' THEN (extract(doy FROM d) + extract(dow FROM date_trunc('year', d)) - 1)::integer / 7 + 1
		WHEN 'weekday' THEN extract(dow FROM d) + 1 WHEN 'dw' THEN extract(dow FROM d) + 1 WHEN 'w' THEN extract(dow FROM d) + 1
		WHEN 'iso_week' THEN extract(week FROM d) WHEN 'isowk' THEN extract(week FROM d) WHEN 'isoww' THEN extract(week FROM d)
		WHEN 'hour' THEN extract(hour FROM d) WHEN 'hh' THEN extract(hour FROM d)
		WHEN 'minute' THEN extract(minute FROM d) WHEN 'mi' THEN extract(minute FROM d) WHEN 'n' THEN extract(minute FROM d)
		WHEN 'second' THEN floor(extract(second FROM d)) WHEN 'ss' THEN floor(extract(second FROM d)) WHEN 's' THEN floor(extract(second FROM d))
		WHEN 'millisecond' THEN floor(extract(milliseconds FROM d))::integer % 1000 WHEN 'ms' THEN floor(extract(milliseconds FROM d))::integer % 1000
		WHEN 'microsecond' THEN extract(microseconds FROM d)::integer % 1000000 WHEN 'mcs' THEN extract(microseconds FROM d)::integer % 1000000
	END::integer
$$;

CREATE OR REPLACE FUNCTION dbo.datediff(part text, a timestamp, b timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
	SELECT CASE
		WHEN part IN ('year', 'yy', 'yyyy') THEN extract(year FROM b) - extract(year FROM a)
		WHEN part IN ('quarter', 'qq', 'q') THEN (extract(year FROM b) * 4 + extract(quarter FROM b)) - (extract(year FROM a) * 4 + extract(quarter FROM a))
		WHEN part IN ('month', 'mm', 'm') THEN (extract(year FROM b) * 12 + extract(month FROM b)) - (extract(year FROM a) * 12 + extract(month FROM a))
		WHEN part IN ('week', 'wk', 'ww') THEN (date_trunc('week', b + interval '1 day')::date - date_trunc('week', a + interval '1 day')::date) / 7
		WHEN part IN ('hour', 'hh') THEN (extract(epoch FROM date_trunc('hour', b)) - extract(epoch FROM date_trunc('hour', a))) / 3600
		WHEN part IN ('minute', 'mi', 'n') THEN (extract(epoch FROM date_trunc('minute', b)) - extract(epoch FROM date_trunc('minute', a))) / 60
		WHEN part IN ('second', 'ss', 's') THEN extract(epoch FROM date_trunc('second', b)) - extract(epoch FROM date_trunc('second', a))
		WHEN part IN ('millisecond', 'ms') THEN floor(extract(epoch FROM b) * 1000) - floor(extract(epoch FROM a) * 1000)
		ELSE b::date - a::date
	END::integer
$$;

CREATE OR REPLACE FUNCTION dbo.datename(part text, d timestamp) RETURNS text LANGUAGE sql IMMUTABLE AS $$
	SELECT CASE WHEN part IN ('month', 'mm', 'm') THEN to_char(d, 'FMMonth')
		WHEN part IN ('weekday', 'dw', 'w') THEN to_char(d, 'FMDay')
		ELSE dbo.datepart(part, d)::text END
$$;

-- CONVERT(varchar, x, style)
CREATE OR REPLACE FUNCTION dbo.convert_style(v anyelement, style integer) RETURNS text LANGUAGE sql IMMUTABLE AS $$
	SELECT CASE WHEN pg_typeof(v) NOT IN ('timestamp'::regtype, 'date'::regtype, 'timestamptz'::regtype) THEN v::text
		ELSE to_char(v::timestamp, CASE style
			WHEN 101 THEN 'MM/DD/YYYY' WHEN 103 THEN 'DD/MM/YYYY' WHEN 104 THEN 'DD.MM.YYYY' WHEN 105 THEN 'DD-MM-YYYY'
			WHEN 108 THEN 'HH24:MI:SS' WHEN 110 THEN 'MM-DD-YYYY' WHEN 111 THEN 'YYYY/MM/DD' WHEN 112 THEN 'YYYYMMDD'
			WHEN 120 THEN 'YYYY-MM-DD HH24:MI:SS' WHEN 121 THEN 'YYYY-MM-DD HH24:MI:SS.MS' WHEN 126 THEN 'YYYY-MM-DD"T"HH24:MI:SS.MS'
			ELSE 'Mon DD YYYY HH12:MIAM' END) END
$$;

-- the catalog functions and views scripts ask
CREATE TABLE IF NOT EXISTS dbo.sqlstandin_procedures (name text PRIMARY KEY, definition text NOT NULL);
CREATE OR REPLACE FUNCTION dbo.db_id(text) RETURNS integer LANGUAGE sql STABLE AS 'SELECT oid::integer FROM pg_database WHERE lower(datname) = lower($1) AND NOT datistemplate';
CREATE OR REPLACE FUNCTION dbo.db_id() RETURNS integer LANGUAGE sql STABLE AS 'SELECT oid::integer FROM pg_database WHERE datname = current_database()';
CREATE OR REPLACE FUNCTION dbo.db_name() RETURNS text LANGUAGE sql STABLE AS 'SELECT current_database()::text';
CREATE OR REPLACE FUNCTION dbo.object_id(text) RETURNS integer LANGUAGE sql STABLE AS $$
	SELECT coalesce(
		(SELECT c.oid::integer FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace
			WHERE n.nspname = 'dbo' AND lower(c.relname) = lower(regexp_replace(replace(replace($1, '[', ''), ']', ''), '^.*\.', ''))),
		(SELECT -hashtext(name) FROM dbo.sqlstandin_procedures WHERE name = lower(regexp_replace(replace(replace($1, '[', ''), ']', ''), '^.*\.', ''))))
$$;
CREATE OR REPLACE FUNCTION dbo.object_id(text, text) RETURNS integer LANGUAGE sql STABLE AS 'SELECT dbo.object_id($1)';
CREATE OR REPLACE FUNCTION dbo.col_length(text, text) RETURNS integer LANGUAGE sql STABLE AS $$
	SELECT CASE WHEN a.atttypmod > 4 THEN a.atttypmod - 4 ELSE a.attlen END::integer
	FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid JOIN pg_namespace n ON n.oid = c.relnamespace
	WHERE n.nspname = 'dbo' AND lower(c.relname) = lower(regexp_replace(replace(replace($1, '[', ''), ']', ''), '^.*\.', ''))
		AND lower(a.attname) = lower($2) AND a.attnum > 0 AND NOT a.attisdropped
$$;
CREATE OR REPLACE VIEW sys.databases AS
	SELECT datname::varchar(128) AS name, oid::integer AS database_id, 0 AS state, 'ONLINE'::varchar(60) AS state_desc
	FROM pg_database WHERE NOT datistemplate;
CREATE OR REPLACE VIEW dbo.sysdatabases AS SELECT name, database_id AS dbid FROM sys.databases;
CREATE OR REPLACE VIEW sys.objects AS
	SELECT c.oid::integer AS object_id, c.relname::varchar(128) AS name, CASE c.relkind WHEN 'v' THEN 'V' ELSE 'U' END::varchar(2) AS type
	FROM pg_class c JOIN pg_namespace n ON n.oid = c.relnamespace WHERE n.nspname = 'dbo' AND c.relkind IN ('r', 'v') AND c.relname <> 'sqlstandin_procedures'
	UNION ALL SELECT -hashtext(name), name::varchar(128), 'P' FROM dbo.sqlstandin_procedures;
CREATE OR REPLACE VIEW sys.tables AS SELECT object_id, name FROM sys.objects WHERE type = 'U';

-- rowversion columns: a new value on insert (default) and on every update (trigger)
CREATE SEQUENCE IF NOT EXISTS dbo.sqlstandin_rowversion;
CREATE OR REPLACE FUNCTION dbo.newrowversion() RETURNS bytea LANGUAGE sql VOLATILE AS $$SELECT int8send(nextval('dbo.sqlstandin_rowversion'))$$;
CREATE OR REPLACE FUNCTION dbo.set_rowversion() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
	NEW := jsonb_populate_record(NEW, jsonb_build_object(TG_ARGV[0], dbo.newrowversion()));
	RETURN NEW;
END $$;

-- ALTER TABLE ... ALTER COLUMN: PostgreSQL will not change a column that views use, so they are dropped and made again
CREATE OR REPLACE FUNCTION dbo.alter_column_type(tab text, col text, newtype text) RETURNS void LANGUAGE plpgsql AS $$
DECLARE
	rel regclass := format('dbo.%I', tab)::regclass;
	views record;
	definitions text[] := '{}';
BEGIN
	FOR views IN
		WITH RECURSIVE deps(oid, depth) AS (
			SELECT DISTINCT r.ev_class, 1 FROM pg_depend d JOIN pg_rewrite r ON r.oid = d.objid
				JOIN pg_attribute a ON a.attrelid = d.refobjid AND a.attnum = d.refobjsubid
				WHERE d.refobjid = rel AND a.attname = col AND r.ev_class <> rel
			UNION
			SELECT DISTINCT r.ev_class, deps.depth + 1 FROM deps JOIN pg_depend d ON d.refobjid = deps.oid
				JOIN pg_rewrite r ON r.oid = d.objid WHERE r.ev_class <> deps.oid)
		SELECT oid::regclass AS name, pg_get_viewdef(oid) AS body, max(depth) AS depth FROM deps GROUP BY oid ORDER BY max(depth) DESC
	LOOP
		definitions := format('CREATE VIEW %s AS %s', views.name, views.body) || definitions;
		EXECUTE format('DROP VIEW %s', views.name);
	END LOOP;
	EXECUTE format('ALTER TABLE %s ALTER COLUMN %I TYPE %s USING %I::%s', rel, col, newtype, col, newtype);
	FOR i IN 1 .. coalesce(array_length(definitions, 1), 0) LOOP
		EXECUTE definitions[i];
	END LOOP;
END $$;
