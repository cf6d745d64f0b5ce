#!/usr/bin/env python3
"""STAND-IN for Microsoft SQL Server, for tests and local runs only.

SQL Server is not on these machines, and the back end reaches its database only through
System.Data.SqlClient and LINQ to SQL, which speak TDS. This small TDS listener on 127.0.0.1
accepts what SqlClient sends (PRELOGIN without encryption, LOGIN7 with any login, SQL batches,
RPC calls such as sp_executesql, transaction-manager requests) and hands the statements on to
SQLite, one database folder per SQL Server database, one SQLite file per schema. It rewrites
only what the project's statements need (schema names, TOP (n), GETDATE(), N'..', three-part
names) and answers with result sets typed from the columns' declared T-SQL types. What SQL
Server itself provides and the project uses (INFORMATION_SCHEMA.TABLES, master's sys.databases,
IS_MEMBER, extended properties on existing tables, foreign keys with their delete rules,
single-statement procedures) it does on its own data. The login sa, and each login given with
--owner, is db_owner; any other login is not.

    python3 tds_server.py --port 14330 --data DIR [--schema Schema.sql --database NAME] [--owner LOGIN]
"""
import argparse, sys, datetime, decimal, os, re, shutil, socketserver, sqlite3, struct, threading, uuid

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
BIT_MARK = b'\xff\xfeBIT'
DATA = None
LOCK = threading.Lock()          # guards the procedure registry and database folders
PROCS = {}                       # (database, 'schema.name') -> (param names, body)
OWNERS = {'sa'}                  # logins that are db_owner, lower case


class SqlError(Exception):
    def __init__(self, msg, number=50000, cls=16):
        super().__init__(msg)
        self.number, self.cls = number, cls


# ---------------------------------------------------------------- typed values
class Typed:
    def __init__(self, kind, value): self.kind, self.value = kind, value

def _conv(kind, parse):
    return lambda b: Typed(kind, parse(b.decode('utf-8') if isinstance(b, bytes) else b))

def _dt(s):
    for f in ('%Y-%m-%d %H:%M:%S.%f', '%Y-%m-%d %H:%M:%S', '%Y-%m-%d'):
        try: return datetime.datetime.strptime(s, f)
        except ValueError: pass
    raise SqlError('Conversion failed when converting date and/or time from character string.', 241)

for name, kind, parse in [('UNIQUEIDENTIFIER', 'guid', str), ('BIT', 'bit', lambda s: bool(int(float(s)))),
                          ('INT', 'int', lambda s: int(float(s))), ('SMALLINT', 'smallint', lambda s: int(float(s))),
                          ('TINYINT', 'tinyint', lambda s: int(float(s))), ('BIGINT', 'bigint', lambda s: int(float(s))),
                          ('REAL', 'real', float), ('MONEY', 'money', decimal.Decimal), ('DECIMAL', 'money', decimal.Decimal),
                          ('NUMERIC', 'money', decimal.Decimal), ('DATETIME', 'datetime', _dt), ('SMALLDATETIME', 'datetime', _dt),
                          ('DATETIME2', 'datetime', _dt), ('DATE', 'date', _dt), ('SQL_VARIANT', 'variant', str)]:
    sqlite3.register_converter(name, _conv(kind, parse))

def db_text(v):
    """A parameter value as it is stored in SQLite."""
    if isinstance(v, uuid.UUID): return str(v)
    if isinstance(v, datetime.datetime):
        # datetime keeps 1/300 s, as SQL Server's does, so a value read back compares equal.
        ms = round(round((v.microsecond / 1e6) * 300) * 10 / 3)
        v = v.replace(microsecond=0) + datetime.timedelta(milliseconds=ms)
        return v.strftime('%Y-%m-%d %H:%M:%S.%f')[:23]
    if isinstance(v, datetime.date): return v.isoformat()
    if isinstance(v, decimal.Decimal): return float(v)
    if isinstance(v, bool): return int(v)
    return v


# ---------------------------------------------------------------- SQL rewriting
def split_statements(sql):
    """Splits a batch at ';' and at top-level lines starting a new statement."""
    out, cur, depth, i, line_start = [], [], 0, 0, True
    starters = ('SELECT', 'INSERT', 'UPDATE', 'DELETE', 'EXEC', 'EXECUTE', 'DECLARE', 'CREATE', 'DROP', 'ALTER', 'IF')
    while i < len(sql):
        c = sql[i]
        if c in "'[\"":
            close = {'[': ']'}.get(c, c)
            j = i + 1
            while j < len(sql):
                if sql[j] == close:
                    if j + 1 < len(sql) and sql[j + 1] == close: j += 2; continue
                    break
                j += 1
            cur.append(sql[i:j + 1]); i = j + 1; line_start = False; continue
        if c == '-' and sql[i:i + 2] == '--':
            j = sql.find('\n', i); j = len(sql) if j < 0 else j
            i = j; continue
        if c == '(': depth += 1
        elif c == ')': depth -= 1
        elif c == ';' and depth == 0:
            out.append(''.join(cur)); cur = []; i += 1; continue
        elif c == '\n': line_start = True; cur.append(c); i += 1; continue
        if line_start and not c.isspace():
            word = re.match(r'\w+', sql[i:])
            prev = ''.join(cur).strip().upper()
            if depth == 0 and word and word.group(0).upper() in starters and prev and not prev.endswith(('UNION', 'ALL', 'EXCEPT', 'INTERSECT', 'AS', '(')):
                out.append(''.join(cur)); cur = []
            line_start = False
        cur.append(c); i += 1
    out.append(''.join(cur))
    return [s.strip() for s in out if s.strip()]

def find_close(s, start):
    depth = 0
    for i in range(start, len(s)):
        if s[i] == '(': depth += 1
        elif s[i] == ')':
            depth -= 1
            if depth == 0: return i
    raise SqlError('Incorrect syntax: unbalanced parentheses.', 102)

def split_args(s):
    args, depth, cur, q = [], 0, '', None
    for c in s:
        if q:
            cur += c
            if c == q: q = None
            continue
        if c == "'": q = "'"
        elif c == '(': depth += 1
        elif c == ')': depth -= 1
        elif c == ',' and depth == 0: args.append(cur.strip()); cur = ''; continue
        cur += c
    if cur.strip(): args.append(cur.strip())
    return args

def replace_calls(sql, name, fn):
    pat = re.compile(r'\b' + name + r'\s*\(', re.I)
    while True:
        m = pat.search(sql)
        if not m: return sql
        end = find_close(sql, m.end() - 1)
        sql = sql[:m.start()] + fn(sql[m.end():end]) + sql[end + 1:]

def ext_props(args):
    a = [('NULL' if x.lower() == 'default' else x) for x in args] + ['NULL'] * 7
    n, t0, n0, t1, n1 = a[:5]
    return ("(SELECT COALESCE(level1type, level0type) AS objtype, COALESCE(level1name, level0name) AS objname, name, value "
            "FROM __extprops WHERE ({n} IS NULL OR name = {n}) AND level0type IS upper({t0}) AND ({t0} IS NULL OR level0name = {n0}) "
            "AND level1type IS upper({t1}) AND ({t1} IS NULL OR {n1} IS NULL OR level1name = {n1}))").format(n=n, t0=t0, n0=n0, t1=t1, n1=n1)

def rewrite(sql, session):
    for db in session.known_databases():
        sql = re.sub(r'\[?\b%s\]?\s*\.\s*(?=\[?\w+\]?\s*\.)' % re.escape(db), '', sql, flags=re.I)
    sql = re.sub(r'\[?\bdbo\]?\s*\.\s*(?=\[?\w)', '', sql, flags=re.I)
    sql = re.sub(r"\bN'", "'", sql)
    sql = re.sub(r'\bGETDATE\s*\(\s*\)', 'getdate()', sql, flags=re.I)
    sql = re.sub(r'\[?\bsys\]?\.\[?databases\]?', 'temp.__sys_databases', sql, flags=re.I)
    sql = re.sub(r'\[?\bINFORMATION_SCHEMA\]?\.\[?TABLES\]?', 'temp.__information_schema_tables', sql, flags=re.I)
    sql = replace_calls(sql, 'fn_listextendedproperty', lambda inner: ext_props(split_args(inner)))
    def cast(inner):
        m = re.match(r'(.*)\bAS\s+(\w+)\s*(\([^)]*\))?\s*$', inner, re.S | re.I)
        if not m: raise SqlError('Incorrect syntax near CAST.', 102)
        t = m.group(2).upper()
        if t == 'BIT': return '__bit(%s)' % m.group(1)
        if t in ('INT', 'BIGINT', 'SMALLINT'): return 'CAST(%s AS INTEGER)' % m.group(1)
        if t in ('FLOAT', 'REAL'): return 'CAST(%s AS REAL)' % m.group(1)
        return 'CAST(%s AS TEXT)' % m.group(1)
    sql = replace_calls(sql, 'CAST', cast)
    sql = replace_calls(sql, 'CONVERT', lambda inner: cast(split_args(inner)[1] + ' AS ' + split_args(inner)[0]))
    m = re.match(r'\s*SELECT\s+TOP\s*\(?\s*(\d+|@\w+)\s*\)?', sql, re.I)
    if m:
        sql = 'SELECT ' + sql[m.end():] + ' LIMIT ' + m.group(1)
    return sql

def translate_ddl(stmt):
    s = re.sub(r'\(\s*max\s*\)', '(-1)', stmt, flags=re.I)
    s = re.sub(r'\b(NON)?CLUSTERED\b', '', s, flags=re.I)
    s = re.sub(r'\bIDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)', '', s, flags=re.I)
    s = re.sub(r'\bNEWID\s*\(\s*\)', 'newid()', s, flags=re.I)
    s = re.sub(r'(\bdate\b[^,]*?DEFAULT\s*)\(\s*GETDATE\s*\(\s*\)\s*\)', "\\1(date('now','localtime'))", s, flags=re.I)
    return s


# ---------------------------------------------------------------- a client's database session
class Session:
    def __init__(self, database, login):
        self.database, self.login, self.last_rowcount = database, login, 0
        self.folder = os.path.join(DATA, database)
        if not os.path.isdir(self.folder):
            raise SqlError('Cannot open database "%s" requested by the login. The login failed.' % database, 4060, 11)
        self.db = sqlite3.connect(os.path.join(self.folder, 'dbo.db'), detect_types=sqlite3.PARSE_DECLTYPES,
                                  isolation_level=None, check_same_thread=False, timeout=30)
        self.db.execute('PRAGMA journal_mode=WAL')
        for f in sorted(os.listdir(self.folder)):
            if f.endswith('.db') and f != 'dbo.db':
                self.attach(f[:-3])
        self.db.create_function('newid', 0, lambda: str(uuid.uuid4()))
        self.db.create_function('getdate', 0, lambda: db_text(datetime.datetime.now()))
        self.db.create_function('__bit', 1, lambda v: None if v is None else BIT_MARK + (b'\x01' if v else b'\x00'))
        self.db.create_function('IS_MEMBER', 1, lambda role: 1 if (role or '').lower() == 'db_owner' and self.login.lower() in OWNERS else 0)
        self.db.execute('CREATE TABLE IF NOT EXISTS __extprops (level0type TEXT, level0name TEXT, level1type TEXT, level1name TEXT, name TEXT, value SQL_VARIANT)')
        self.db.execute('CREATE TABLE IF NOT EXISTS __foreignkeys (name TEXT, child_schema TEXT, child TEXT, child_column TEXT, parent_schema TEXT, parent TEXT, parent_column TEXT, on_delete TEXT)')
        self.install_foreign_keys()

    def attach(self, schema):
        self.db.execute('ATTACH DATABASE ? AS "%s"' % schema, (os.path.join(self.folder, schema + '.db'),))
        self.db.execute('PRAGMA "%s".journal_mode=WAL' % schema)

    def install_foreign_keys(self):
        """Each foreign key as TEMP triggers, which alone may reach across the schemas' files: a
        child row needs its parent; a parent's delete cascades, sets null or is refused."""
        for name, cs, child, cc, ps, parent, pc, rule in self.db.execute('SELECT * FROM __foreignkeys').fetchall():
            at = '"%s"."%s"' % (schema_file(cs), child)
            pt = '"%s"."%s"' % (schema_file(ps), parent)
            where = 'conflict occurred in database "%s", table "%%s", column \'%%s\'.' % self.database
            for event, verb in (('INSERT', 'INSERT'), ('UPDATE OF "%s"' % cc, 'UPDATE')):
                message = 'The %s statement conflicted with the FOREIGN KEY constraint "%s". The %s' % (verb, name, where % (ps + '.' + parent, pc))
                self.db.execute('CREATE TEMP TRIGGER IF NOT EXISTS "__fk_%s_%s" BEFORE %s ON %s WHEN NEW."%s" IS NOT NULL AND NOT EXISTS '
                                '(SELECT 1 FROM %s WHERE "%s" = NEW."%s") BEGIN SELECT RAISE(ABORT, %s); END'
                                % (name, verb, event, at, cc, pt, pc, cc, literal(message)))
            if rule == 'CASCADE': action = 'DELETE FROM "%s" WHERE "%s" = OLD."%s";' % (child, cc, pc)
            elif rule == 'SET NULL': action = 'UPDATE "%s" SET "%s" = NULL WHERE "%s" = OLD."%s";' % (child, cc, cc, pc)
            else:
                message = 'The DELETE statement conflicted with the REFERENCE constraint "%s". The %s' % (name, where % (cs + '.' + child, cc))
                action = 'SELECT RAISE(ABORT, %s) WHERE EXISTS (SELECT 1 FROM %s WHERE "%s" = OLD."%s");' % (literal(message), at, cc, pc)
            self.db.execute('CREATE TEMP TRIGGER IF NOT EXISTS "__fk_%s_DELETE" BEFORE DELETE ON %s BEGIN %s END' % (name, pt, action))

    def table_exists(self, schema, table):
        return schema in self.schemas() and self.db.execute(
            'SELECT COUNT(*) FROM "%s".sqlite_master WHERE type = \'table\' AND name = ? COLLATE NOCASE' % schema_file(schema), (table,)).fetchone()[0] > 0

    def known_databases(self):
        return ['master'] + [d for d in os.listdir(DATA) if os.path.isdir(os.path.join(DATA, d))]

    def schemas(self):
        return ['dbo'] + [f[:-3] for f in os.listdir(self.folder) if f.endswith('.db') and f != 'dbo.db']

    def refresh_catalog_views(self, sql):
        if 'temp.__sys_databases' in sql:
            self.db.execute('CREATE TEMP TABLE IF NOT EXISTS __sys_databases (name NVARCHAR(128))')
            self.db.execute('DELETE FROM temp.__sys_databases')
            self.db.executemany('INSERT INTO temp.__sys_databases VALUES (?)', [(d,) for d in self.known_databases()])
        if 'temp.__information_schema_tables' in sql:
            self.db.execute('CREATE TEMP TABLE IF NOT EXISTS __information_schema_tables (TABLE_CATALOG NVARCHAR(128), TABLE_SCHEMA NVARCHAR(128), TABLE_NAME NVARCHAR(128), TABLE_TYPE NVARCHAR(10))')
            self.db.execute('DELETE FROM temp.__information_schema_tables')
            for schema in self.schemas():
                prefix = '"%s"' % schema_file(schema)
                for (name, kind) in self.db.execute("SELECT name, type FROM %s.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE '\\_\\_%%' ESCAPE '\\'" % prefix).fetchall():
                    self.db.execute('INSERT INTO temp.__information_schema_tables VALUES (?,?,?,?)', (self.database, schema, name, 'BASE TABLE' if kind == 'table' else 'VIEW'))

    def run_batch(self, sql, params=None):
        """Runs every statement; yields ('rows', columns, rows, count) or ('done', count)."""
        params = {k.lstrip('@').lower(): v for k, v in (params or {}).items()}
        results = []
        for i, stmt in enumerate(split_statements(sql)):
            results.extend(self.run_statement(stmt, params, i == 0))
        return results

    def run_statement(self, stmt, params, first):
        head = stmt.split(None, 1)[0].upper() if stmt.split() else ''
        if head == 'CREATE' and re.match(r'CREATE\s+SCHEMA', stmt, re.I):
            name = re.match(r'CREATE\s+SCHEMA\s+\[?(\w+)\]?', stmt, re.I).group(1)
            self.attach(name)
            return [('done', 0)]
        if head == 'CREATE' and re.match(r'CREATE\s+(PROC|PROCEDURE)\b', stmt, re.I):
            m = re.match(r'CREATE\s+PROC(?:EDURE)?\s+([\[\]\w\.]+)(.*?)\bAS\b(.*)$', stmt, re.I | re.S)
            name = m.group(1).replace('[', '').replace(']', '')
            names = [p.lower() for p in re.findall(r'@(\w+)', m.group(2))]
            with LOCK:
                PROCS[(self.database.lower(), qualified(name))] = (names, m.group(3).strip())
            return [('done', 0)]
        if head == 'CREATE' and re.match(r'CREATE\s+DATABASE', stmt, re.I):
            name = re.match(r'CREATE\s+DATABASE\s+\[?(\w+)\]?', stmt, re.I).group(1)
            os.makedirs(os.path.join(DATA, name), exist_ok=True)
            return [('done', 0)]
        if head == 'DROP' and re.match(r'DROP\s+DATABASE', stmt, re.I):
            name = re.match(r'DROP\s+DATABASE\s+\[((?:[^\]]|\]\])+)\]|DROP\s+DATABASE\s+(\w+)', stmt, re.I)
            name = (name.group(1) or name.group(2)).replace(']]', ']')
            if name.lower() == self.database.lower():
                raise SqlError('Cannot drop database "%s" because it is currently in use.' % name, 3702)
            if not os.path.isdir(os.path.join(DATA, name)):
                raise SqlError("Cannot drop the database '%s', because it does not exist or you do not have permission." % name, 3701)
            shutil.rmtree(os.path.join(DATA, name))
            return [('done', 0)]
        if head in ('EXEC', 'EXECUTE') or (first and head not in ('SELECT', 'INSERT', 'UPDATE', 'DELETE', 'CREATE', 'DROP', 'ALTER', 'WITH', 'BEGIN', 'COMMIT', 'ROLLBACK')):
            return self.exec_text(stmt if head not in ('EXEC', 'EXECUTE') else stmt.split(None, 1)[1], params)
        if head == 'CREATE':
            self.db.execute(rewrite(translate_ddl(stmt), self))
            return [('done', 0)]
        fk = re.match(r'ALTER\s+TABLE\s+([\[\]\w\.]+)\s+ADD\s+CONSTRAINT\s+\[?(\w+)\]?\s+FOREIGN\s+KEY\s*\(\s*\[?(\w+)\]?\s*\)\s*'
                      r'REFERENCES\s+([\[\]\w\.]+)\s*\(\s*\[?(\w+)\]?\s*\)(?:\s+ON\s+DELETE\s+(CASCADE|SET\s+NULL|NO\s+ACTION))?\s*$', stmt, re.I)
        if fk:
            child, parent = (qualified(n.replace('[', '').replace(']', '')).split('.') for n in (fk.group(1), fk.group(4)))
            self.db.execute('INSERT INTO __foreignkeys VALUES (?,?,?,?,?,?,?,?)', (fk.group(2), child[0], child[1], fk.group(3), parent[0], parent[1],
                                                                                   fk.group(5), ' '.join((fk.group(6) or 'NO ACTION').upper().split())))
            self.install_foreign_keys()
            return [('done', 0)]
        sql = rewrite(stmt, self)
        self.refresh_catalog_views(sql)
        sql = re.sub(r'@@ROWCOUNT', str(self.last_rowcount), sql, flags=re.I)
        used = {k: db_text(v) for k, v in params.items()}
        sql = re.sub(r'@(\w+)', lambda m: ':' + m.group(1).lower(), sql)
        try:
            cur = self.db.execute(sql, {k: used.get(k) for k in re.findall(r':(\w+)', sql)})
        except sqlite3.IntegrityError as e:
            if 'conflicted with the' in str(e): raise SqlError('%s The statement has been terminated.' % e, 547)
            raise SqlError('Violation of constraint: %s. The statement has been terminated.' % e, 2627, 14)
        except sqlite3.Error as e:
            raise SqlError('%s (in: %s)' % (e, stmt[:200]), 102 if 'syntax' in str(e) else 50000)
        if cur.description:
            rows = cur.fetchall()
            self.last_rowcount = len(rows)
            return [('rows', [d[0] for d in cur.description], rows, len(rows))]
        self.last_rowcount = max(cur.rowcount, 0)
        return [('done', self.last_rowcount, {'INSERT': 0xC3, 'DELETE': 0xC4, 'UPDATE': 0xC5}.get(head, 0xC1))]

    def exec_text(self, text, params):
        m = re.match(r'\s*(?:@(\w+)\s*=\s*)?([\[\]\w\.]+)\s*(.*)$', text, re.S)
        ret, name, rest = m.group(1), m.group(2).replace('[', '').replace(']', ''), m.group(3)
        args = []
        for a in split_args(rest):
            am = re.match(r'@(\w+)\s*=\s*(.*)$', a, re.S)
            key, expr = (am.group(1).lower(), am.group(2).strip()) if am else (None, a)
            args.append((key, self.value_of(expr, params)))
        results = self.call(name, args)
        if ret: params[ret.lower()] = 0
        return results

    def value_of(self, expr, params):
        if expr.startswith('@'): return params.get(expr[1:].lower())
        if expr.upper() in ('NULL', 'DEFAULT'): return None
        if re.match(r"N?'", expr): return expr[expr.index("'") + 1:-1].replace("''", "'")
        return float(expr) if '.' in expr else int(expr)

    def call(self, name, args):
        q = qualified(name)
        builtin = {'dbo.sp_addextendedproperty': 'add', 'dbo.sp_updateextendedproperty': 'update', 'dbo.sp_dropextendedproperty': 'drop'}.get(q)
        if builtin:
            return self.extended_property(builtin, args)
        with LOCK:
            proc = PROCS.get((self.database.lower(), q))
        if not proc:
            raise SqlError("Could not find stored procedure '%s'." % name, 2812)
        names, body = proc
        bound, pos = {}, 0
        for key, value in args:
            if key is None: key = names[pos]; pos += 1
            bound[key] = value
        return self.run_batch(body, {n: bound.get(n) for n in names})

    def extended_property(self, action, args):
        order = ['name', 'value', 'level0type', 'level0name', 'level1type', 'level1name']
        a = dict(zip(order, [None] * 6))
        for i, (key, value) in enumerate(args):
            a[key or order[i]] = value
        if action == 'drop' and args and args[0][0] is None:      # sp_dropextendedproperty has no @value
            a = dict(zip(['name'] + order[2:], [v for k, v in args]))
        t0 = (a.get('level0type') or '').upper() or None
        t1 = (a.get('level1type') or '').upper() or None
        if t1 == 'TABLE' and not self.table_exists(a.get('level0name') or 'dbo', a.get('level1name')):
            raise SqlError("Object is invalid. Extended properties are not permitted on '%s.%s', or the object does not exist."
                           % (a.get('level0name') or 'dbo', a.get('level1name')), 15135)
        key = (t0, a.get('level0name'), t1, a.get('level1name'), a['name'])
        where = 'level0type IS ? AND level0name IS ? AND level1type IS ? AND level1name IS ? AND name = ?'
        exists = self.db.execute('SELECT COUNT(*) FROM __extprops WHERE ' + where, key).fetchone()[0]
        if action == 'add' and exists:
            raise SqlError("Property cannot be added. Property '%s' already exists." % a['name'], 15233)
        if action != 'add' and not exists:
            raise SqlError("Property cannot be updated or deleted. Property '%s' does not exist." % a['name'], 15217)
        value = a.get('value')
        stored = None if value is None else ('int:%d' % value if isinstance(value, int) and not isinstance(value, bool) else 'nvarchar:%s' % value)
        if action == 'drop': self.db.execute('DELETE FROM __extprops WHERE ' + where, key)
        elif action == 'update': self.db.execute('UPDATE __extprops SET value = ? WHERE ' + where, (stored,) + key)
        else: self.db.execute('INSERT INTO __extprops VALUES (?,?,?,?,?,?)', key[:4] + (a['name'], stored))
        return [('done', 1)]


def schema_file(schema):
    """The SQLite database that holds a schema's tables: dbo is the main file, others are attached."""
    return 'main' if schema == 'dbo' else schema

def literal(text):
    return "'" + text.replace("'", "''") + "'"

def qualified(name):
    parts = name.split('.')
    return (parts[-2] if len(parts) > 1 else 'dbo') + '.' + parts[-1]


# ---------------------------------------------------------------- TDS encoding
def bvarchar(s): s = s or ''; return bytes([len(s)]) + s.encode('utf-16-le')
def usvarchar(s): return struct.pack('<H', len(s)) + s.encode('utf-16-le')

def done(token, status, count, curcmd=0xC1):
    return bytes([token]) + struct.pack('<HHQ', status, curcmd, count)

def error_token(e):
    body = struct.pack('<iBB', e.number, 1, e.cls) + usvarchar(str(e)[:2000]) + bvarchar('SQLSTANDIN') + bvarchar('') + struct.pack('<i', 1)
    return b'\xaa' + struct.pack('<H', len(body)) + body

def envchange(kind, new, old=b'\x00'):
    body = bytes([kind]) + new + old
    return b'\xe3' + struct.pack('<H', len(body)) + body

def column_kind(values):
    for v in values:
        if v is None: continue
        if isinstance(v, Typed): return v.kind
        if isinstance(v, bytes): return 'bit' if v.startswith(BIT_MARK) else 'binary'
        if isinstance(v, bool): return 'bit'
        if isinstance(v, int): return 'bigint' if not -2**31 <= v < 2**31 else 'int'
        if isinstance(v, float): return 'float'
        return 'nvarchar'
    return 'nvarchar'

def plp(data):
    if data is None: return b'\xff' * 8
    return struct.pack('<Q', len(data)) + (struct.pack('<I', len(data)) + data if data else b'') + b'\x00\x00\x00\x00'

INTS = {'tinyint': 1, 'smallint': 2, 'int': 4, 'bigint': 8}

def type_info(kind):
    if kind in INTS: return b'\x26' + bytes([INTS[kind]])
    if kind == 'bit': return b'\x68\x01'
    if kind == 'float': return b'\x6d\x08'
    if kind == 'real': return b'\x6d\x04'
    if kind == 'guid': return b'\x24\x10'
    if kind == 'datetime': return b'\x6f\x08'
    if kind == 'date': return b'\x28'
    if kind == 'money': return b'\x6a\x11\x26\x04'           # decimal(38,4)
    if kind == 'variant': return b'\x62' + struct.pack('<I', 8016)
    if kind == 'binary': return b'\xa5\xff\xff'
    return b'\xe7\xff\xff' + COLLATION                            # nvarchar(max)

def value_bytes(kind, v):
    if isinstance(v, Typed): v = v.value
    if kind in INTS:
        return b'\x00' if v is None else bytes([INTS[kind]]) + int(v).to_bytes(INTS[kind], 'little', signed=kind != 'tinyint')
    if kind == 'bit':
        if v is None: return b'\x00'
        if isinstance(v, bytes): v = v[len(BIT_MARK):] != b'\x00'
        return b'\x01' + (b'\x01' if v else b'\x00')
    if kind in ('float', 'real'):
        if v is None: return b'\x00'
        return b'\x08' + struct.pack('<d', float(v)) if kind == 'float' else b'\x04' + struct.pack('<f', float(v))
    if kind == 'guid':
        return b'\x00' if v is None else b'\x10' + uuid.UUID(str(v)).bytes_le
    if kind == 'datetime':
        if v is None: return b'\x00'
        if isinstance(v, str): v = _dt(v)
        delta = v - datetime.datetime(1900, 1, 1)
        ticks = round((delta.seconds + delta.microseconds / 1e6) * 300)
        return b'\x08' + struct.pack('<iI', delta.days, ticks)
    if kind == 'date':
        if v is None: return b'\x00'
        if isinstance(v, str): v = _dt(v)
        if isinstance(v, datetime.datetime): v = v.date()
        return b'\x03' + (v - datetime.date(1, 1, 1)).days.to_bytes(3, 'little')
    if kind == 'money':
        if v is None: return b'\x00'
        n = int(decimal.Decimal(str(v)).scaleb(4).to_integral_value())
        return b'\x11' + (b'\x01' if n >= 0 else b'\x00') + abs(n).to_bytes(16, 'little')
    if kind == 'variant':
        if v is None: return b'\x00\x00\x00\x00'
        vtype, _, text = str(v).partition(':')
        if vtype == 'int': payload = b'\x38\x00' + struct.pack('<i', int(text))
        else:
            data = text.encode('utf-16-le')
            payload = b'\xe7\x07' + COLLATION + struct.pack('<H', 8000) + data
        return struct.pack('<I', len(payload)) + payload
    if kind == 'binary':
        return plp(None if v is None else bytes(v))
    return plp(None if v is None else str(v).encode('utf-16-le'))

def result_set(columns, rows):
    kinds = [column_kind([r[i] for r in rows]) for i in range(len(columns))]
    out = bytearray(b'\x81' + struct.pack('<H', len(columns)))
    for name, kind in zip(columns, kinds):
        out += struct.pack('<IH', 0, 0x0009) + type_info(kind) + bvarchar(name)
    for r in rows:
        out += b'\xd1'
        for kind, v in zip(kinds, r):
            out += value_bytes(kind, v)
    return bytes(out)


# ---------------------------------------------------------------- TDS decoding
class Reader:
    def __init__(self, data, pos=0): self.d, self.p = data, pos
    def take(self, n): v = self.d[self.p:self.p + n]; self.p += n; return v
    def u8(self): return self.take(1)[0]
    def u16(self): return struct.unpack('<H', self.take(2))[0]
    def u32(self): return struct.unpack('<I', self.take(4))[0]
    def u64(self): return struct.unpack('<Q', self.take(8))[0]
    def ucs2(self, n): return self.take(2 * n).decode('utf-16-le')
    def plp(self):
        total = self.u64()
        if total == 0xFFFFFFFFFFFFFFFF: return None
        out = b''
        while True:
            n = self.u32()
            if n == 0: return out
            out += self.take(n)

def read_typed(r):
    """Reads a TYPE_INFO and the value that follows it; returns the Python value."""
    t = r.u8()
    if t in (0x30, 0x34, 0x38, 0x7F, 0x32, 0x3E, 0x3B, 0x3D):   # fixed-length
        n = {0x30: 1, 0x34: 2, 0x38: 4, 0x7F: 8, 0x32: 1, 0x3E: 8, 0x3B: 4, 0x3D: 8}[t]
        return decode_fixed(t, r.take(n))
    if t in (0x26, 0x68, 0x6D, 0x24, 0x6F, 0x6E):
        r.u8(); n = r.u8()
        if n == 0: return None
        data = r.take(n)
        if t == 0x26: return int.from_bytes(data, 'little', signed=n != 1)
        if t == 0x68: return bool(data[0])
        if t == 0x6D: return struct.unpack('<d' if n == 8 else '<f', data)[0]
        if t == 0x24: return uuid.UUID(bytes_le=data)
        if t == 0x6F: return decode_fixed(0x3D if n == 8 else 0x3A, data)
        return decimal.Decimal(int.from_bytes(data[4:] + data[:4], 'little', signed=True) if n == 8 else int.from_bytes(data, 'little', signed=True)) / 10000
    if t in (0x6A, 0x6C):
        r.u8(); r.u8(); scale = r.u8(); n = r.u8()
        if n == 0: return None
        sign = r.u8(); mag = int.from_bytes(r.take(n - 1), 'little')
        return decimal.Decimal(mag if sign else -mag).scaleb(-scale)
    if t == 0x28:
        n = r.u8()
        return None if n == 0 else datetime.date(1, 1, 1) + datetime.timedelta(days=int.from_bytes(r.take(3), 'little'))
    if t in (0x2A, 0x29, 0x2B):
        scale = r.u8(); n = r.u8()
        if n == 0: return None
        data = r.take(n)
        tlen = n - 3 - (2 if t == 0x2B else 0) if t != 0x29 else n
        units = int.from_bytes(data[:tlen], 'little')
        base = datetime.datetime(1, 1, 1) + datetime.timedelta(days=int.from_bytes(data[tlen:tlen + 3], 'little')) if t != 0x29 else datetime.datetime(1900, 1, 1)
        return base + datetime.timedelta(microseconds=units * 10 ** (6 - scale) if scale <= 6 else units // 10 ** (scale - 6))
    if t in (0xE7, 0xEF, 0xA7, 0xAF, 0xA5, 0xAD):
        maxlen = r.u16()
        if t in (0xE7, 0xEF, 0xA7, 0xAF): r.take(5)
        data = r.plp() if maxlen == 0xFFFF else (lambda n: None if n == 0xFFFF else r.take(n))(r.u16())
        if data is None: return None
        if t in (0xE7, 0xEF): return data.decode('utf-16-le')
        if t in (0xA7, 0xAF): return data.decode('latin-1')
        return bytes(data)
    if t == 0xF1:
        if r.u8(): r.take(r.u8() * 2); r.take(r.u8() * 2); r.take(r.u16() * 2)
        data = r.plp()
        # SqlClient sends the text with a byte-order mark; SQL Server stores the XML without it.
        return None if data is None else data.decode('utf-16-le').removeprefix('\ufeff')
    if t in (0x63, 0x23, 0x22):
        r.u32()
        if t != 0x22: r.take(5)
        n = r.u8()
        if n == 0: return None
        r.take(n + 8); data = r.take(r.u32())
        return data.decode('utf-16-le') if t == 0x63 else data.decode('latin-1') if t == 0x23 else bytes(data)
    if t == 0x62:
        r.u32(); n = r.u32()
        if n == 0: return None
        inner = Reader(r.take(n)); base = inner.u8(); props = inner.u8(); inner.take(props)
        rest = inner.d[inner.p:]
        if base in (0xE7, 0xEF): return rest.decode('utf-16-le')
        if base in (0x38, 0x34, 0x30, 0x7F): return int.from_bytes(rest, 'little', signed=True)
        return rest
    raise SqlError('The stand-in does not read TDS type 0x%02X.' % t, 8180)

def decode_fixed(t, data):
    if t in (0x30, 0x34, 0x38, 0x7F): return int.from_bytes(data, 'little', signed=t != 0x30)
    if t == 0x32: return bool(data[0])
    if t == 0x3E: return struct.unpack('<d', data)[0]
    if t == 0x3B: return struct.unpack('<f', data)[0]
    if t == 0x3A:
        days, minutes = struct.unpack('<HH', data)
        return datetime.datetime(1900, 1, 1) + datetime.timedelta(days=days, minutes=minutes)
    days, ticks = struct.unpack('<iI', data)
    return datetime.datetime(1900, 1, 1) + datetime.timedelta(days=days, milliseconds=round(ticks * 10 / 3))


# ---------------------------------------------------------------- the connection handler
class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        self.session, self.packet_size = None, 4096
        while True:
            kind, data = self.read_message()
            if kind is None: return
            try:
                if kind == 0x12: self.send(self.prelogin())
                elif kind == 0x10: self.send(self.login(data))
                elif kind == 0x01: self.send(self.batch(data))
                elif kind == 0x03: self.send(self.rpc(data))
                elif kind == 0x0E: self.send(self.transaction(data))
                elif kind == 0x06: self.send(done(0xFD, 0x20, 0))
            except SqlError as e:
                self.send(error_token(e) + done(0xFD, 0x02, 0))
                if e.number == 4060: return

    def read_message(self):
        kind, data = None, b''
        while True:
            head = self.recv(8)
            if head is None: return None, None
            kind, status, length = head[0], head[1], struct.unpack('>H', head[2:4])[0]
            data += self.recv(length - 8) or b''
            if status & 0x01: return kind, data

    def recv(self, n):
        buf = b''
        while len(buf) < n:
            chunk = self.request.recv(n - len(buf))
            if not chunk: return None
            buf += chunk
        return buf

    def send(self, payload):
        size, pid, chunks = self.packet_size - 8, 1, [payload[i:i + self.packet_size - 8] for i in range(0, max(len(payload), 1), self.packet_size - 8)]
        for i, c in enumerate(chunks):
            last = i == len(chunks) - 1
            self.request.sendall(struct.pack('>BBHHBB', 0x04, 0x01 if last else 0x00, len(c) + 8, 0, pid % 256, 0) + c)
            pid += 1

    def prelogin(self):
        opts = [(0, b'\x0b\x00\x08\x34\x00\x00'), (1, b'\x02'), (2, b'\x00'), (3, b''), (4, b'\x00')]
        off, head, body = 5 * len(opts) + 1, b'', b''
        for token, value in opts:
            head += struct.pack('>BHH', token, off + len(body), len(value)); body += value
        return head + b'\xff' + body

    def login(self, data):
        r = Reader(data)
        tds = struct.unpack('<I', data[4:8])[0]
        self.packet_size = max(512, min(32767, struct.unpack('<I', data[8:12])[0] or 4096))
        off, n = struct.unpack('<HH', data[68:72])
        database = data[off:off + 2 * n].decode('utf-16-le') or 'master'
        off, n = struct.unpack('<HH', data[40:44])
        self.session = Session(database, data[off:off + 2 * n].decode('utf-16-le'))
        ack = b'\x01' + bytes([0x74, 0x00, 0x00, 0x04]) + bvarchar('SQL Server stand-in') + bytes([11, 0, 0x08, 0x34])
        return (envchange(1, bvarchar(database), bvarchar('master')) + envchange(7, bytes([5]) + COLLATION, b'\x00')
                + b'\xad' + struct.pack('<H', len(ack)) + ack + envchange(4, bvarchar(str(self.packet_size)), bvarchar('4096'))
                + done(0xFD, 0, 0))

    def skip_headers(self, data):
        return struct.unpack('<I', data[:4])[0]

    def batch(self, data):
        sql = data[self.skip_headers(data):].decode('utf-16-le')
        return self.respond(lambda: self.session.run_batch(sql), 0xFD)

    def respond(self, work, final_token):
        """The tokens of a batch (final DONE) or of an RPC's statements (DONEINPROC each)."""
        try:
            results = work()
        except SqlError as e:
            return error_token(e) + done(final_token, 0x02, 0)
        except sqlite3.Error as e:
            return error_token(SqlError(str(e))) + done(final_token, 0x02, 0)
        token = 0xFD if final_token == 0xFD else 0xFF
        out = b''
        for i, res in enumerate(results):
            more = 0x01 if i < len(results) - 1 else 0
            if res[0] == 'rows':
                out += result_set(res[1], res[2]) + done(token, 0x10 | more, res[3])
            else:
                out += done(token, 0x10 | more, res[1], res[2] if len(res) > 2 else 0xC1)
        return out if out or final_token != 0xFD else done(0xFD, 0, 0)

    def rpc(self, data):
        r = Reader(data, self.skip_headers(data))
        n = r.u16()
        name = {10: 'sp_executesql'}.get(r.u16(), 'unknown') if n == 0xFFFF else r.ucs2(n)
        r.u16()
        params, outputs = [], []
        while r.p < len(r.d):
            pname = r.ucs2(r.u8()); status = r.u8()
            value = read_typed(r)
            params.append((pname, value))
            if status & 0x01: outputs.append(pname)
        if name.lower() == 'sp_executesql':
            sql = params[0][1]
            named = {k: v for k, v in params[2:]}
            def work():
                res = self.session.run_batch(sql, named)
                self.out_values = named
                return res
        else:
            def work():
                self.out_values = {}
                return self.session.call(name, [(k.lstrip('@').lower() or None, v) for k, v in params])
        self.out_values = {}
        body = self.respond(work, 0xFE)
        if body.endswith(done(0xFE, 0x02, 0)): body = body[:-13]      # the DONEPROC below ends it
        tail = b'\x79' + struct.pack('<i', 0)
        for pname in outputs:
            v = self.out_values.get(pname, self.out_values.get(pname.lstrip('@').lower(), 0))
            kind = column_kind([v])
            tail += b'\xac' + struct.pack('<H', 0) + bvarchar(pname) + b'\x01' + struct.pack('<IH', 0, 0x0009) + type_info(kind) + value_bytes(kind, v)
        return body + tail + done(0xFE, 0x02 if body.startswith(b'\xaa') else 0, 0)

    def transaction(self, data):
        r = Reader(data, self.skip_headers(data))
        request = r.u16()
        if request == 5:
            self.session.db.execute('BEGIN')
            return envchange(8, b'\x08' + struct.pack('<Q', id(self) & 0xFFFFFFFF), b'\x00') + done(0xFD, 0, 0)
        if request in (7, 8):
            if self.session.db.in_transaction:
                self.session.db.execute('COMMIT' if request == 7 else 'ROLLBACK')
            return envchange(9 if request == 7 else 10, b'\x00', b'\x08' + struct.pack('<Q', id(self) & 0xFFFFFFFF)) + done(0xFD, 0, 0)
        return done(0xFD, 0, 0)


def load_schema(database, path):
    folder = os.path.join(DATA, database)
    os.makedirs(folder, exist_ok=True)
    session = Session(database, 'sa')
    text = open(path, encoding='utf-8').read()
    for chunk in re.split(r'^\s*GO\s*$', text, flags=re.M | re.I):
        if chunk.strip():
            stmts = [chunk] if re.match(r'\s*CREATE\s+PROC', chunk, re.I) else split_statements(chunk)
            for stmt in stmts:
                session.run_statement(stmt, {}, False)
    session.db.close()


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def main():
    global DATA
    p = argparse.ArgumentParser(description='SQL Server stand-in (TDS over SQLite) on 127.0.0.1')
    p.add_argument('--port', type=int, required=True)
    p.add_argument('--data', required=True, help='folder holding one subfolder per database')
    p.add_argument('--schema', help='T-SQL file to load into --database on start')
    p.add_argument('--database', default='Slabsmith')
    p.add_argument('--owner', action='append', default=[], help='a login that is db_owner, besides sa')
    a = p.parse_args()
    OWNERS.update(o.lower() for o in a.owner)
    DATA = os.path.abspath(a.data)
    os.makedirs(os.path.join(DATA, 'master'), exist_ok=True)
    if a.schema:
        load_schema(a.database, a.schema)
    server = Server(('127.0.0.1', a.port), Handler)
    print('listening on 127.0.0.1:%d' % a.port, flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
