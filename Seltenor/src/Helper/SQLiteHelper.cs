/*
 * Runs all of the program's SQLite access through static calls against one database file beside
 * the executable, and creates that file from an embedded script the first time a connection is
 * requested. Each call gets its own connection from GetSQLiteConnection and binds values by
 * position to '?' placeholders in PrepareCommand. The using block then disposes the connection,
 * except in ExecuteReader, where the returned reader owns it. On top of these helpers, groups of
 * methods build SQL for profiles and their test-point readings, real-time captures and their saved
 * titles, basic readings, trends, connection history and analysis lookups. Most read methods
 * convert stored temperatures into Program.DisplayUnit on the returned objects or tables and leave
 * the stored rows unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

using Seltenor.DB;

namespace Seltenor.Helper
{
    /// <summary>
    /// The class holds no state except DbPath, so any method can be called without setup. Order
    /// matters only where one method's rows refer to a GUID or title ID that another method wrote.
    /// </summary>
    public class SQLiteHelper
    {
        /// <summary>
        /// 数据库文件位置
        /// </summary>
        public static readonly string DbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"grampus.db");

        /// <summary>
        /// 创建数据库连接的函数
        /// </summary>
        /// <returns></returns>
        public static SQLiteConnection GetSQLiteConnection()
        {
            //连接时默认读写方式打开数据库文件，如果数据库文件是只读属性的话，会报错
            if (!File.Exists(DbPath))
                CreateDatabase();
            // The connection comes back closed, and PrepareCommand or the caller opens it.
            // BinaryGUID=False makes the provider store GUID values as text instead of blobs.
            return new SQLiteConnection("Data Source=" + DbPath + ";BinaryGUID=False;");
        }

        /// <summary>
        /// Creates grampus.db from the schema and model rows embedded with the program (DB/grampus.sql).
        /// </summary>
        private static void CreateDatabase()
        {
            // The whole embedded script is read and run as one command text. Opening the
            // connection creates the empty file first, because SQLite creates a missing database
            // file when it opens it.
            using (StreamReader reader = new StreamReader(typeof(SQLiteHelper).Assembly.GetManifestResourceStream("Seltenor.DB.grampus.sql")))
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + DbPath + ";BinaryGUID=False;"))
            {
                conn.Open();
                new SQLiteCommand(reader.ReadToEnd(), conn).ExecuteNonQuery();
            }
        }

        public static void CloseConnection()
        {
            SQLiteConnection myConn = GetSQLiteConnection();
            if (myConn.State == ConnectionState.Open)
                myConn.Close();
        }

        /// <summary>
        /// Every single-statement helper prepares its command here. Each value in p becomes an
        /// unnamed parameter and binds to the next '?' in cmdText, so p's count and order must
        /// match the placeholders. For example, 'where Level1=? and Level2=?' with p = {a, b} binds
        /// a to Level1 and b to Level2. A null p adds no parameters.
        /// </summary>
        private static void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, string cmdText, params object[] p)
        {
            // 检查数据库连接状态：是否打开。
            if (conn.State != ConnectionState.Open)
                conn.Open();

            // 每次执行SQL前清空当前命令对象的命令参数信息：命名参数、索引参数。
            cmd.Parameters.Clear();
            // 绑定新的数据库连接到命令对象
            cmd.Connection = conn;

            cmd.CommandText = cmdText;
            cmd.CommandType = CommandType.Text;
            // The timeout is in seconds and applies to each statement run through this command.
            cmd.CommandTimeout = 30;

            // 向SQLiteCommand对象的命令参数的顺序集合中添加对应的SQL参数。
            if (p != null)
            {
                foreach (object parm in p)
                    cmd.Parameters.AddWithValue(string.Empty, parm);
            }
        }

        #region executeDataSet
        /// <summary>
        /// 执行SQL，返回 DataSet
        /// </summary>
        public static DataSet ExecuteDataset(string cmdText, params object[] p)
        {
            // The adapter fills a disconnected DataSet, so the result is still usable after the
            // using block disposes the connection.
            DataSet ds = new DataSet();
            SQLiteCommand cmd = new SQLiteCommand();
            using (SQLiteConnection conn = GetSQLiteConnection())
            {
                PrepareCommand(cmd, conn, cmdText, p);
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                da.Fill(ds);
            }
            return ds;
        }

        /// <summary>
        /// 执行SQL，返回DataRow
        /// note 看作是实体类
        /// </summary>
        public static DataRow ExecuteDataRow(string cmdText, params object[] p)
        {
            // Only the first row of the first table is returned and any further rows are dropped.
            // An empty result or a missing table gives null.
            DataSet ds = ExecuteDataset(cmdText, p);
            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                return ds.Tables[0].Rows[0];
            else
                return null;
        }

        /// <summary>
        /// 执行SQL， 返回DataTable
        /// </summary>
        public static DataTable FindDatas(string cmdText, params object[] p)
        {
            // The first result table is returned whole, even when it has zero rows. Null comes
            // back only when the DataSet holds no table.
            DataSet ds = ExecuteDataset(cmdText, p);
            if (ds != null && ds.Tables.Count > 0)
                return ds.Tables[0];
            else
                return null;
        }
        #endregion executeDataSet

        #region ExecuteNonQuery
        /// <summary>
        /// 执行SQL，返回受影响行数
        /// </summary>
        public static int ExecuteNonQuery(string cmdText, params object[] p)
        {
            // The affected-row count is returned before the using block disposes the connection.
            // Each call is therefore a full open, run and close cycle, and separate calls never
            // share a transaction.
            SQLiteCommand cmd = new SQLiteCommand();
            using (SQLiteConnection conn = GetSQLiteConnection())
            {
                PrepareCommand(cmd, conn, cmdText, p);

                return cmd.ExecuteNonQuery();
            }
        }
        #endregion ExecuteNonQuery

        #region ExecuteReader
        /// <summary>
        /// 执行SQL，返回SQLiteDataReader
        /// </summary>
        public static SQLiteDataReader ExecuteReader(string cmdText, params object[] p)
        {
            // The caller owns the returned reader. CommandBehavior.CloseConnection closes this
            // connection when the reader is closed, which is why the connection is not in a using
            // block here. If preparing or executing throws, the catch closes the connection and
            // rethrows the original exception.
            SQLiteCommand cmd = new SQLiteCommand();
            SQLiteConnection conn = GetSQLiteConnection();
            try
            {
                PrepareCommand(cmd, conn, cmdText, p);
                return cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Close();
                throw;
            }
        }
        #endregion ExecuteReader

        #region ExecuteScalar
        /// <summary>
        /// 执行SQL，返回Object
        /// 1.当 SqlCommand 由 SELECT 语句组成时，有两种方法用来执行命令：
        // 2.ExecuteScalar 方法执行此查询，它从查询结果返回第一行的第一列。
        // 用于返回单一的数字汇总信息。
        // 3.使用 ExecuteReader 方法也执行该命令。
        /// </summary>
        public static object ExecuteScalar(string cmdText, params object[] p)
        {
            // Returns the first column of the first row as the provider typed it. Callers convert
            // the value themselves, as ExecutePager does with ToString and int.Parse.
            SQLiteCommand cmd = new SQLiteCommand();
            using (SQLiteConnection conn = GetSQLiteConnection())
            {
                PrepareCommand(cmd, conn, cmdText, p);
                return cmd.ExecuteScalar();
            }
        }
        #endregion ExecuteScalar

        #region execute pager
        /// <summary>
        /// 执行分页
        /// </summary>
        /// <param name="recordCount"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="cmdText"></param>
        /// <param name="countText"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataSet ExecutePager(ref int recordCount, int pageIndex, int pageSize, string cmdText, string countText, params object[] p)
        {
            // A negative recordCount means the total is not known yet, so countText runs once with
            // the same values as cmdText. A caller can pass -1 for the first page and then pass
            // the returned count for later pages to skip this query. The count must print as an
            // integer for int.Parse to succeed.
            if (recordCount < 0)
                recordCount = int.Parse(ExecuteScalar(countText, p).ToString());

            DataSet ds = new DataSet();

            SQLiteCommand cmd = new SQLiteCommand();
            using (SQLiteConnection conn = GetSQLiteConnection())
            {
                PrepareCommand(cmd, conn, cmdText, p);
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                // Fill skips (pageIndex - 1) * pageSize rows and keeps at most pageSize rows in a
                // table named 'result'. pageIndex is 1-based: pageIndex 3 with pageSize 20 skips
                // 40 rows and returns rows 41 to 60.
                da.Fill(ds, (pageIndex - 1) * pageSize, pageSize, "result");
            }
            return ds;
        }
        #endregion execute pager

        #region 执行SQL事务
        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="SQLStringList">参数结构</param>
        public static void ExecuteSqlTran(ArrayList SQLStringList)
        {
            // All statements run on one connection inside one transaction. Either every non-blank
            // statement commits, or all of them are rolled back on a SQLiteException.
            using (SQLiteConnection conn = GetSQLiteConnection())
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = conn;
                SQLiteTransaction tx = conn.BeginTransaction();
                cmd.Transaction = tx;
                try
                {
                    for (int n = 0; n < SQLStringList.Count; n++)
                    {
                        string strsql = SQLStringList[n].ToString();
                        // Entries whose trimmed text is one character or shorter, such as '' or
                        // ';', are skipped. Each entry is turned into SQL with ToString, so the
                        // list can hold any object type.
                        if (strsql.Trim().Length > 1)
                        {
                            cmd.CommandText = strsql;
                            cmd.ExecuteNonQuery();
                        }
                    }
                    tx.Commit();
                }
                catch (SQLiteException E)
                {
                    tx.Rollback();
                    // The rollback runs before the rethrow. The provider exception is replaced by
                    // a plain Exception that keeps only its message, so callers of this method
                    // cannot catch SQLiteException.
                    throw new Exception(E.Message);
                }
            }
        }

        /// <summary>
        /// 执行多条带参数的SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="sqlCommandList">SQL语句及其参数</param>
        private static void ExecuteSqlTran(List<KeyValuePair<string, object[]>> sqlCommandList)
        {
            // Same all-or-nothing pattern as the ArrayList overload, but each entry pairs its SQL
            // text with its own positional values. Callers in this class build the whole list
            // first and run it once, so one failing statement undoes every earlier statement in
            // the list.
            using (SQLiteConnection conn = GetSQLiteConnection())
            {
                conn.Open();
                SQLiteCommand cmd = new SQLiteCommand();
                cmd.Connection = conn;
                SQLiteTransaction tx = conn.BeginTransaction();
                cmd.Transaction = tx;
                try
                {
                    foreach (KeyValuePair<string, object[]> sqlCommand in sqlCommandList)
                    {
                        cmd.CommandText = sqlCommand.Key;
                        // One command object is reused for every entry, so its parameters are
                        // cleared first. Otherwise the previous statement's values would be bound
                        // ahead of the new ones.
                        cmd.Parameters.Clear();
                        if (sqlCommand.Value != null)
                        {
                            foreach (object parm in sqlCommand.Value)
                                cmd.Parameters.AddWithValue(string.Empty, parm);
                        }
                        cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
                catch (SQLiteException E)
                {
                    tx.Rollback();
                    throw new Exception(E.Message);
                }
            }
        }
        #endregion

        /// <summary>
        /// delete all the data from database locally
        /// </summary>
        public static void DeleteAllDataFromDatabase()
        {
            // Only the Profiles and Temperature tables are cleared, by two separate statements.
            // ProfileTestPoint, ProfileTempValue and the other tables keep their rows.
            string cmdText = "delete from Profiles";
            ExecuteNonQuery(cmdText);
            cmdText = "delete from Temperature";
            ExecuteNonQuery(cmdText);
        }


        #region Profile

        /// <summary>
        /// create profile in the database: 主要用于从下位机导入profile
        /// </summary>
        /// <param name="level1"></param>
        /// <param name="level2"></param>
        /// <param name="testpoint"></param>
        public static void CreateProfile(string level1, string level2, decimal testpoint)
        {
            // The generated GUID links the Profiles row to every ProfileTestPoint row through
            // ProfileID. Timestamps are stored as 'yyyy-MM-dd HH:mm:ss' text, the format used
            // throughout this class, so text comparison sorts them by time.
            string profileId = KCommon.CreateGUID();
            string nowData = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            List<KeyValuePair<string, object[]>> sqlCommandList = new List<KeyValuePair<string, object[]>>();
            string cmdText;
            cmdText = "insert into Profiles (GUID, Level1, Level2, TestPoint, UnitType, CreateDate, LastModifyDate) values (?,?,?,?,?,?,?)";
            sqlCommandList.Add(new KeyValuePair<string, object[]>(cmdText, new object[] { profileId, level1, level2, testpoint, UnitType.C.ToString(), nowData, nowData }));
            // One default ProfileTestPoint row is added per point, numbered from 1 up to testpoint
            // inclusive. With testpoint 3 the transaction holds four statements: the Profiles
            // insert, then points 1, 2 and 3. Because i is compared with a decimal, a fractional
            // testpoint such as 2.5 stops after point 2.
            for (int i = 1; i <= testpoint; ++i)
            {
                // The default settings are written into the SQL text itself. Only ProfileID is
                // bound, so the paired array holds one value for the single '?'.
                cmdText = "insert into ProfileTestPoint (TestPointID, Emissivity, DisplayEmissivity, TranCompPara, TranCompEnab, DisplayTranComp, BackCompPara, BackCompEnab, DisplayBackComp, HighAlarTemp, HighAlarEnab, DisplayHighAlar, LowAlarTemp, LowAlarEnab, DisplayLowAlar, ProfileID) values (" + i + "," + 1000 + ",'" + 1 + "'," + 1000 + ",'" + false.ToString() + "','100%'," + 1000 + ",'" + false.ToString() + "','1000.0C'," + 1000 + ",'" + false.ToString() + "','1000.0C'," + 1000 + ",'" + false.ToString() + "','1000.0C',?)";
                sqlCommandList.Add(new KeyValuePair<string, object[]>(cmdText, new object[] { profileId }));
            }
            // Nothing is written before this call, which commits the profile and all its points
            // together or none of them.
            ExecuteSqlTran(sqlCommandList);
        }

        public static void CreateProfile(List<ProfileCreateType> listOfProfileCreateType)
        {
            // An empty list returns without touching the database.
            if (listOfProfileCreateType.Count == 0)
                return;

            // Each entry runs CreateProfile in its own transaction. A failure partway leaves the
            // earlier profiles saved and the later ones not created.
            foreach (ProfileCreateType pct in listOfProfileCreateType)
            {
                CreateProfile(pct.Level1, pct.Level2, pct.TestPoint);
            }
        }
        
        /// <summary>
        /// 将从下位机上读取的profile数据保存到本地数据库
        /// </summary>
        /// <param name="profile"></param>
        public static void ImportProfileToDB(Profile profile)
        {
            // 因为本地数据库无法限制不同level1 level2测温点组合相同的profile，所以先要查找
            string cmdText = "select * from Profiles where Level1=? and Level2=? and TestPoint=?";
            // A profile matches when Level1, Level2 and TestPoint are all equal. If several rows
            // match, only the first row's GUID is used below.
            DataTable myDT = FindDatas(cmdText, profile.Level1, profile.Level2, profile.TestPoint);
            if (myDT.Rows.Count > 0)
            {
                // 已存在的profile，则只需要导入其中的一天数据
                string profileGuid = myDT.Rows[0]["GUID"].ToString();
                string nowData = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                List<KeyValuePair<string, object[]>> sqlCommandList = new List<KeyValuePair<string, object[]>>();

                cmdText = "update Profiles set LastModifyDate=? where GUID=?";
                // The LastModifyDate update is always the first statement. The transaction
                // therefore runs and changes the profile even when every reading turns out to be
                // stored already.
                sqlCommandList.Add(new KeyValuePair<string, object[]>(cmdText, new object[] { nowData, profileGuid }));

                // Only the first entry of each point's ProfilePointValue list is looked at; later
                // entries are not imported.
                foreach (ProfileTestPoint ptp in profile.ProfilePoints)
                {
                    // A point never measured (ReadDate null) keeps just its ID: no reading is stored.
                    if (ptp.ProfilePointValue[0].ReadDate == null)
                    {
                        continue;
                    }
                    cmdText = "select * from ProfileTempValue where TestPointID=? and Temperature=? and TakeTime=? and ProfileID=?";
                    // A reading counts as already stored when point ID, temperature, time and
                    // profile all match. The time compared is the reading's ImportDate in the
                    // TakeTime format. This lookup runs on its own connection before the
                    // transaction, so it only sees rows that are already committed.
                    DataTable myDT2 = FindDatas(cmdText, ptp.TestPointID, ptp.ProfilePointValue[0].Temperature, ptp.ProfilePointValue[0].ImportDate.ToString("yyyy-MM-dd HH:mm:ss"), profileGuid);
                    if (myDT2.Rows.Count == 0)
                    {
                        cmdText = "insert into ProfileTempValue (ImportDate, DispTemperature, DispEmissivity, TestPointID, TakeTime, Temperature, Emissivity, ProfileID) values (?,?,?,?,?,?,?,?)";
                        // The eight values follow the column list. ImportDate gets the import
                        // moment nowData, TakeTime gets the reading's ImportDate, and the
                        // emissivity values come from the test point, not from the reading.
                        sqlCommandList.Add(new KeyValuePair<string, object[]>(cmdText, new object[] { nowData, ptp.ProfilePointValue[0].DisplayTemperature, ptp.DisplayEmissivity, ptp.TestPointID, ptp.ProfilePointValue[0].ImportDate.ToString("yyyy-MM-dd HH:mm:ss"), ptp.ProfilePointValue[0].Temperature, ptp.Emissivity, profileGuid }));
                    }
                }
                ExecuteSqlTran(sqlCommandList);
            }
            else
            { 
                // 不存在的profile，则创建新的profile进行存储
                string profileGuid = profile.ProfileGUID;
                string nowData = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                // Unlike CreateProfile, the new profile keeps the GUID carried by the incoming
                // Profile object instead of generating one. It also stores the profile's own
                // UnitType rather than C.
                List<KeyValuePair<string, object[]>> sqlCommandList = new List<KeyValuePair<string, object[]>>();

                cmdText = "insert into Profiles (GUID, Level1, Level2, TestPoint, UnitType, CreateDate, LastModifyDate) values (?,?,?,?,?,?,?)";
                sqlCommandList.Add(new KeyValuePair<string, object[]>(cmdText, new object[] { profileGuid, profile.Level1, profile.Level2, profile.TestPoint, profile.UnitType.ToString(), nowData, nowData }));
                // Every point gets a settings row whether or not it has a reading. The reading
                // insert comes after the settings row, so a point without a ReadDate still appears
                // in ProfileTestPoint.
                foreach (ProfileTestPoint ptp in profile.ProfilePoints)
                {
                    cmdText = "insert into ProfileTestPoint (TestPointID, Emissivity, DisplayEmissivity, TranCompPara, TranCompEnab, DisplayTranComp, BackCompPara, BackCompEnab, DisplayBackComp, HighAlarTemp, HighAlarEnab, DisplayHighAlar, LowAlarTemp, LowAlarEnab, DisplayLowAlar, ProfileID) values (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?)";
                    // Sixteen values fill sixteen placeholders in column-list order. The enable
                    // flags are stored as bool ToString text, which ReturnProfile reads back with
                    // Convert.ToBoolean.
                    sqlCommandList.Add(new KeyValuePair<string, object[]>(cmdText, new object[] { ptp.TestPointID, ptp.Emissivity, ptp.DisplayEmissivity, ptp.TransmittanceCompensationParameters, ptp.TransmittanceCompensationEnable.ToString(), ptp.DisplayTransmittanceCompensation, ptp.BackgroundCompensationParameters, ptp.BackgroundCompensationEnabled.ToString(), ptp.DisplayBackgroundCompensation, ptp.HighAlarmTemperature, ptp.HighAlarmEnable.ToString(), ptp.DisplayHighAlarm, ptp.LowAlarmTemperature, ptp.LowAlarmEnable.ToString(), ptp.DisplayLowAlarm, profileGuid }));
                    if (ptp.ProfilePointValue[0].ReadDate == null)
                    {
                        continue;
                    }

                    cmdText = "insert into ProfileTempValue (ImportDate, DispTemperature, DispEmissivity, TestPointID, TakeTime, Temperature, Emissivity, ProfileID) values (?,?,?,?,?,?,?,?)";
                    sqlCommandList.Add(new KeyValuePair<string, object[]>(cmdText, new object[] { nowData, ptp.ProfilePointValue[0].DisplayTemperature, ptp.DisplayEmissivity, ptp.TestPointID, ptp.ProfilePointValue[0].ImportDate.ToString("yyyy-MM-dd HH:mm:ss"), ptp.ProfilePointValue[0].Temperature, ptp.Emissivity, profileGuid }));
                }
                // The profile, its points and its readings commit together.
                ExecuteSqlTran(sqlCommandList);
            }
        }

        public static void UpdateProfileToDB(string profileGUID, int testPointID, string emissivity, string transmittanceCompensationParameters, string backgroundCompensationParameters, string highAlarmTemperature, string lowAlarmTemperature, bool transmittanceCompensationEnable, bool backgroundCompensationEnabled, bool highAlarmEnable, bool lowAlarmEnable)
        {
            string cmdText;
            // Each user-entered string is stored twice: as typed in a Display column, and
            // converted by KCommon into the matching numeric column. The arguments below must
            // follow the SET list pair by pair, which puts the converted emissivity first but the
            // display text first for the other settings. testPointID is an int written into the
            // SQL text.
            cmdText = "update ProfileTestPoint set Emissivity=?,DisplayEmissivity=?,DisplayTranComp=?,TranCompPara=?,TranCompEnab=?,DisplayBackComp=?,BackCompPara=?,BackCompEnab=?,DisplayHighAlar=?,HighAlarTemp=?,HighAlarEnab=?,DisplayLowAlar=?,LowAlarTemp=?,LowAlarEnab=? where ProfileID=? and TestPointID =" + testPointID;
            ExecuteNonQuery(cmdText, KCommon.ConvertStringToEmissivity(emissivity), emissivity, transmittanceCompensationParameters, KCommon.ConvertStringToTranComp(transmittanceCompensationParameters), transmittanceCompensationEnable.ToString(), backgroundCompensationParameters, KCommon.ConvertStringToTemperatureValue(backgroundCompensationParameters), backgroundCompensationEnabled.ToString(), highAlarmTemperature, KCommon.ConvertStringToTemperatureValue(highAlarmTemperature), highAlarmEnable.ToString(), lowAlarmTemperature, KCommon.ConvertStringToTemperatureValue(lowAlarmTemperature), lowAlarmEnable.ToString(), profileGUID);
        }

        public static void UpdateProfileToDB(string profileGUID, string emissivity, string transmittanceCompensationParameters, string backgroundCompensationParameters, string highAlarmTemperature, string lowAlarmTemperature, bool transmittanceCompensationEnable, bool backgroundCompensationEnabled, bool highAlarmEnable, bool lowAlarmEnable)
        {
            string cmdText;
            // This overload has no TestPointID condition, so it writes the same settings to every
            // test point of the profile.
            cmdText = "update ProfileTestPoint set Emissivity=?,DisplayEmissivity=?,DisplayTranComp=?,TranCompPara=?,TranCompEnab=?,DisplayBackComp=?,BackCompPara=?,BackCompEnab=?,DisplayHighAlar=?,HighAlarTemp=?,HighAlarEnab=?,DisplayLowAlar=?,LowAlarTemp=?,LowAlarEnab=? where ProfileID=?";
            ExecuteNonQuery(cmdText, KCommon.ConvertStringToEmissivity(emissivity), emissivity, transmittanceCompensationParameters, KCommon.ConvertStringToTranComp(transmittanceCompensationParameters), transmittanceCompensationEnable.ToString(), backgroundCompensationParameters, KCommon.ConvertStringToTemperatureValue(backgroundCompensationParameters), backgroundCompensationEnabled.ToString(), highAlarmTemperature, KCommon.ConvertStringToTemperatureValue(highAlarmTemperature), highAlarmEnable.ToString(), lowAlarmTemperature, KCommon.ConvertStringToTemperatureValue(lowAlarmTemperature), lowAlarmEnable.ToString(), profileGUID);
        }

        /// <summary>
        /// Delete the defined profile from the profiles Table
        /// </summary>
        public static void DeleteProfile(string profileGuid)
        {
            // The profile row, its points and its readings are removed by three separate
            // statements, each on its own connection and outside any transaction. Each delete
            // commits on its own, in this order.
            string cmdText = "delete from profiles where guid=?";
            ExecuteNonQuery(cmdText, profileGuid);
            cmdText = "delete from ProfileTestPoint where ProfileID=?";
            ExecuteNonQuery(cmdText, profileGuid);
            cmdText = "delete from ProfileTempValue where ProfileID=?";
            ExecuteNonQuery(cmdText, profileGuid);
        }

        /// <summary>
        /// 返回数据库中所有的，未重复的Level1Name
        /// </summary>
        /// <returns></returns>
        public static DataTable ReturnUniqueProfileLevel1Name()
        {
            // Returns a one-column table of the distinct Level1 values, with no ORDER BY.
            string cmdText = "select distinct Level1 from Profiles";
            return FindDatas(cmdText);
        }

        /// <summary>
        /// 返回数据库中尚未重复的，按名称排序的，已定义的level2名称，以及相应的profile guid
        /// </summary>
        /// <param name="level1Name"></param>
        /// <returns></returns>
        public static DataTable ReturnUniqueProfileLevel2Names(string level1Name)
        {
            // DISTINCT applies to the (level2, GUID) pair, so a level2 name shared by two profiles
            // appears once for each GUID.
            string cmdText = "select distinct level2, GUID from profiles where level1 = ? order by level2";
            return FindDatas(cmdText, level1Name);
        }

        public static DataTable ReturnProfileTestPoint(string profileID)
        {
            // Only the TestPointID column is returned, sorted by the table's ID column.
            string cmdText = "select TestPointID from ProfileTestPoint where ProfileID = ? order by ID";
            return FindDatas(cmdText, profileID);
        }

        public static Profile ReturnProfile(string profileGuid)
        {
            string cmdText = "select * from profiles where guid = ?";
            // A GUID with no matching row returns null; otherwise only the first row is read.
            DataTable myDT = FindDatas(cmdText, profileGuid);
            if (myDT.Rows.Count == 0)
                return null;

            // modifyUnit records that the stored unit differs from Program.DisplayUnit. In that
            // case the profile is reported in DisplayUnit and each point's temperature settings
            // are converted below.
            bool modifyUnit = false;


            // Extract the basic profile information from the database
            Profile myProfile = new Profile();

            myProfile.ID = Convert.ToInt32(myDT.Rows[0]["ID"]);
            myProfile.ProfileGUID = profileGuid;
            myProfile.Level1 = (string)myDT.Rows[0]["Level1"];
            myProfile.Level2 = (string)myDT.Rows[0]["level2"];
            myProfile.TestPoint = Convert.ToInt32(myDT.Rows[0]["testpoint"]);
            // UnitType is stored as the enum name text written by UnitType.ToString in the insert
            // methods. Any other text makes Enum.Parse throw.
            myProfile.UnitType = (UnitType)Enum.Parse(typeof(UnitType), myDT.Rows[0]["unittype"].ToString());
            if (myProfile.UnitType != Program.DisplayUnit)
            {
                myProfile.UnitType = Program.DisplayUnit;
                modifyUnit = true;
            }
            // The date columns are cast directly, so the provider must return them as DateTime
            // values; a string here would make the cast throw.
            myProfile.CreationDate = (DateTime)myDT.Rows[0]["createdate"];
            myProfile.LastModifyDate = (DateTime)myDT.Rows[0]["lastmodifydate"];

            cmdText = "select * from ProfileTestPoint where ProfileID = ? order by ID";
            DataTable myDT2 = FindDatas(cmdText, profileGuid);

            // For each record, get the test point basic information
            ProfileTestPoint ptp;
            // One ProfileTestPoint object is built per stored row, in ID order.
            foreach (DataRow dr in myDT2.Rows)
            {
                ptp = new ProfileTestPoint();

                ptp.ProfileID = profileGuid;
                ptp.TestPointID = Convert.ToInt32(dr["TestPointID"]);
                ptp.Emissivity = Convert.ToDouble(dr["Emissivity"]);
                ptp.DisplayEmissivity = dr["DisplayEmissivity"].ToString();
                // Some column names here differ in case from the insert statements. DataRow lookup
                // by name falls back to a case-insensitive match, so 'trancomppara' finds
                // TranCompPara.
                ptp.TransmittanceCompensationParameters = Convert.ToDouble(dr["trancomppara"]);
                ptp.TransmittanceCompensationEnable = Convert.ToBoolean(dr["trancompenab"]);
                ptp.DisplayTransmittanceCompensation = dr["DisplayTranComp"].ToString();
                ptp.BackgroundCompensationParameters = Convert.ToDouble(dr["backcomppara"]);
                ptp.BackgroundCompensationEnabled = Convert.ToBoolean(dr["backcompenab"]);
                ptp.DisplayBackgroundCompensation = dr["DisplayBackComp"].ToString();
                ptp.HighAlarmTemperature = Convert.ToDouble(dr["highalartemp"]);
                ptp.HighAlarmEnable = Convert.ToBoolean(dr["highalarenab"]);
                ptp.DisplayHighAlarm = dr["DisplayHighAlar"].ToString();
                ptp.LowAlarmTemperature = Convert.ToDouble(dr["lowalartemp"]);
                ptp.LowAlarmEnable = Convert.ToBoolean(dr["lowalarenab"]);
                ptp.DisplayLowAlarm = dr["DisplayLowAlar"].ToString();

                // Only background compensation and the two alarm temperatures carry a unit, so
                // only those are converted; emissivity and transmittance stay as stored. Each
                // display string is rebuilt as the number plus the unit letter, so a converted 100
                // becomes '100C'. The database itself is not updated.
                if (modifyUnit)
                {
                    if (Program.DisplayUnit == UnitType.C)
                    {
                        ptp.BackgroundCompensationParameters = KCommon.F2C(ptp.BackgroundCompensationParameters);
                        ptp.DisplayBackgroundCompensation = ptp.BackgroundCompensationParameters + "C";
                        ptp.HighAlarmTemperature = KCommon.F2C(ptp.HighAlarmTemperature);
                        ptp.DisplayHighAlarm = ptp.HighAlarmTemperature + "C";
                        ptp.LowAlarmTemperature = KCommon.F2C(ptp.LowAlarmTemperature);
                        ptp.DisplayLowAlarm = ptp.LowAlarmTemperature + "C";
                    }
                    else
                    {
                        ptp.BackgroundCompensationParameters = KCommon.C2F(ptp.BackgroundCompensationParameters);
                        ptp.DisplayBackgroundCompensation = ptp.BackgroundCompensationParameters + "F";
                        ptp.HighAlarmTemperature = KCommon.C2F(ptp.HighAlarmTemperature);
                        ptp.DisplayHighAlarm = ptp.HighAlarmTemperature + "F";
                        ptp.LowAlarmTemperature = KCommon.C2F(ptp.LowAlarmTemperature);
                        ptp.DisplayLowAlarm = ptp.LowAlarmTemperature + "F";
                    }
                }

                // Each point costs one more query. Its readings come from GetTestPointValueList,
                // which converts units row by row.
                ptp.ProfilePointValue = GetTestPointValueList(ptp.ProfileID, ptp.TestPointID);
                myProfile.ProfilePoints.Add(ptp);
            }
            
            return myProfile;
        }

        public static DataTable GetTestPointValues(string profileID, int testPointID)
        {
            DataTable myDT;
            // testPointID is an int written into the SQL text, and the profile ID is bound as the
            // only parameter.
            string cmdText = "select * from ProfileTempValue where ProfileID = ? and TestPointID =" + testPointID + " order by ID";
            myDT = FindDatas(cmdText, profileID);

            if (myDT.Rows.Count > 0)
            {

                UnitType ut;
                foreach (DataRow dr in myDT.Rows)
                {
                    // Each row's unit is read from its own display text, so rows imported in
                    // different units are each converted on their own.
                    ut = KCommon.GetUnitTypeFromString(dr["DispTemperature"].ToString());
                    if (ut != Program.DisplayUnit)
                    {
                        if (Program.DisplayUnit == UnitType.C)
                        {
                            dr["Temperature"] = KCommon.F2C(Convert.ToDouble(dr["Temperature"]));
                            // Display text containing '--' is not rebuilt from the number. It is
                            // replaced by the dashed placeholder with the new unit letter, while
                            // Temperature is still converted.
                            if (dr["DispTemperature"].ToString().Contains("--"))
                            {
                                dr["DispTemperature"] = "----.-C";
                            }
                            else
                            {
                                dr["DispTemperature"] = dr["Temperature"] + "C";
                            }
                        }
                        else
                        {
                            dr["Temperature"] = KCommon.C2F(Convert.ToDouble(dr["Temperature"]));
                            if (dr["DispTemperature"].ToString().Contains("--"))
                            {
                                dr["DispTemperature"] = "----.-F";
                            }
                            else
                            {
                                dr["DispTemperature"] = dr["Temperature"] + "F";
                            }
                        }
                    }
                }
            }
            return myDT;
        }
        /// <summary>
        /// The rows come from GetTestPointValues, so Temperature and DisplayTemperature are already
        /// in Program.DisplayUnit, which is why TemperatureUnit is set from it and not from the
        /// row. An empty table gives an empty list.
        /// </summary>
        public static List<ProfileTestPointValue> GetTestPointValueList(string profileID, int testPointID)
        {
            List<ProfileTestPointValue> listRes = new List<ProfileTestPointValue>();

            DataTable myDT;
            myDT = GetTestPointValues(profileID, testPointID);
            if (myDT.Rows.Count > 0)
            {
                ProfileTestPointValue ptpv;
                foreach (DataRow dr in myDT.Rows)
                {
                    ptpv = new ProfileTestPointValue();
                    // ReadTime keeps the stored TakeTime text unchanged.
                    ptpv.ReadTime = dr["TakeTime"].ToString();
                    ptpv.ProfileGUID = profileID;
                    ptpv.TestPointID = testPointID;
                    ptpv.DisplayEmissivity = dr["DispEmissivity"].ToString();
                    ptpv.DisplayTemperature = dr["DispTemperature"].ToString();
                    ptpv.Temperature = Convert.ToDouble(dr["Temperature"]);
                    ptpv.TemperatureUnit = Program.DisplayUnit;

                    listRes.Add(ptpv);
                }
            }
            return listRes;
        }

        #endregion Profile

        #region Real

        // Remove everything from the real time table
        public static void RemoveEverythingFromReal()
        {
            // Only the live Real table is cleared; RealTitle and RealSaved keep the saved
            // captures.
            string cmdText = "delete from real";
            ExecuteNonQuery(cmdText);
        }

        public static void AddRealTitle(string titleID)
        {
            DateTime myTime = DateTime.Now;

            // Program.TimeSpanForRealTime is written into the SQL text; the other three values are
            // bound. DatePick holds only the date, which GetRecordTitlesDatePick lists and
            // GetRecordGraphNameBasedOnDatePick filters on. GraphName starts as 'Temp Name ' plus
            // the save time until UpdateRealTitleName renames it.
            string cmdText = "insert into RealTitle (ID, TimeSPan, DatePick, SaveDate, GraphName) values (?, " + Program.TimeSpanForRealTime + ",?,?,?)";
            ExecuteNonQuery(cmdText, titleID, myTime.ToString("yyyy-MM-dd"), myTime.ToString("yyyy-MM-dd HH:mm:ss"), "Temp Name " + myTime.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        /// <summary>
        /// 更新已定义title的相关信息
        /// </summary>
        /// <param name="titleName"></param>
        /// <param name="titleID"></param>
        public static void UpdateRealTitleName(string titleName, string titleID)
        {
            DateTime myTime = DateTime.Now;

            // A blank or whitespace-only name is replaced with the current timestamp. A null
            // titleName throws at Trim.
            if (titleName.Trim() == string.Empty)
            {
                titleName = myTime.ToString("yyyy-MM-dd HH:mm:ss");
            }

            string cmdText = "update RealTitle set GraphName=?, SaveDate=? where ID=?";
            // SaveDate is refreshed on every rename, together with GraphName.
            ExecuteNonQuery(cmdText, titleName, myTime.ToString("yyyy-MM-dd HH:mm:ss"), titleID);
        }

        /// <summary>
        /// Add realtime data
        /// </summary>
        /// <param name="cr"></param>
        /// <param name="realSaveTitleID"></param>
        /// <param name="ifSave"></param>
        public static void AddRealRecord(CurrentRecord cr, string realSaveTitleID, bool ifSave)
        {
            string cmdText = "insert into Real (ReadDate, Temperature, TemperatureStatus, TemperatureUnit, Display) values (?,?,?,?,?)";
            // Every reading is written to Real. ReadDate keeps milliseconds, so readings taken
            // within the same second stay distinct and in order when sorted as text.
            ExecuteNonQuery(cmdText, cr.CreationDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), cr.Temperature, Convert.ToString(cr.TemperatureStatus), Convert.ToString(cr.TemperatureUnit), Convert.ToString(cr.DisplayTemperature));

            if (ifSave)
            {
                // With ifSave set, the same reading is also stored in RealSaved, linked to a
                // RealTitle row through realSaveTitleID. RealSaved has no Display column.
                cmdText = "insert into RealSaved (ReadDate, Temperature, TemperatureStatus, TemperatureUnit, RealTitleID) values (?,?,?,?,?)";
                ExecuteNonQuery(cmdText, cr.CreationDate.ToString("yyyy-MM-dd HH:mm:ss.fff"), cr.Temperature, Convert.ToString(cr.TemperatureStatus), Convert.ToString(cr.TemperatureUnit), realSaveTitleID);
            }

        }

        /// <summary>
        /// 返回指定的saved的记录
        /// </summary>
        /// <param name="recordID"></param>
        /// <returns></returns>
        public static DataTable ReturnRealRecord(string recordID)
        {
            // Rows come back in ID order, so a saved title replays in the order it was stored.
            string cmdText = "select * from REALSAVED where RealTitleID =? order by id";
            DataTable myTable = FindDatas(cmdText, recordID);

            if (myTable.Rows.Count > 0)
            {
                // The first row's unit decides for the whole table. If it differs from
                // Program.DisplayUnit, every row is converted and relabelled, so all rows of one
                // title are treated as sharing one unit. The changes stay in the returned table.
                UnitType ut = KCommon.GetUnitTypeFromString(myTable.Rows[0]["TemperatureUnit"].ToString());
                if (ut != Program.DisplayUnit)
                {
                    foreach (DataRow dr in myTable.Rows)
                    {
                        if (Program.DisplayUnit == UnitType.C)
                        {
                            dr["Temperature"] = KCommon.F2C(Convert.ToDouble(dr["Temperature"]));
                            dr["TemperatureUnit"] = "C";
                        }
                        else
                        {
                            dr["Temperature"] = KCommon.C2F(Convert.ToDouble(dr["Temperature"]));
                            dr["TemperatureUnit"] = "F";
                        }
                    }
                }
            }

            return myTable;
        }

        /// <summary>
        /// 返回指定的saved的记录，返回一个指定范围的数据表
        /// </summary>
        /// <param name="recordID"></param>
        /// <returns></returns>
        public static DataTable ReturnRealRecord(string recordID, int startID, int endID)
        {
            // An endID of -1 selects the whole title, exactly like the single-argument overload.
            if (endID == -1)
            {
                string cmdText = "select * from REALSAVED where RealTitleID =? order by id";
                DataTable myTable = FindDatas(cmdText, recordID);

                if (myTable.Rows.Count > 0)
                {
                    UnitType ut = KCommon.GetUnitTypeFromString(myTable.Rows[0]["TemperatureUnit"].ToString());
                    if (ut != Program.DisplayUnit)
                    {
                        foreach (DataRow dr in myTable.Rows)
                        {
                            if (Program.DisplayUnit == UnitType.C)
                            {
                                dr["Temperature"] = KCommon.F2C(Convert.ToDouble(dr["Temperature"]));
                                dr["TemperatureUnit"] = "C";
                            }
                            else
                            {
                                dr["Temperature"] = KCommon.C2F(Convert.ToDouble(dr["Temperature"]));
                                dr["TemperatureUnit"] = "F";
                            }
                        }
                    }
                }
                return myTable;
            }
            else
            {
                // Otherwise LIMIT takes endID - startID rows after OFFSET skips startID rows.
                // startID 200 with endID 300 returns rows 201 to 300 of the title. Both numbers
                // are written into the SQL text.
                string cmdText = "select * from REALSAVED where RealTitleID =? limit " + (endID - startID) + " OFFSET " + startID;
                DataTable myTable = FindDatas(cmdText, recordID);

                if (myTable.Rows.Count > 0)
                {
                    UnitType ut = KCommon.GetUnitTypeFromString(myTable.Rows[0]["TemperatureUnit"].ToString());
                    if (ut != Program.DisplayUnit)
                    {
                        foreach (DataRow dr in myTable.Rows)
                        {
                            if (Program.DisplayUnit == UnitType.C)
                            {
                                dr["Temperature"] = KCommon.F2C(Convert.ToDouble(dr["Temperature"]));
                                dr["TemperatureUnit"] = "C";
                            }
                            else
                            {
                                dr["Temperature"] = KCommon.C2F(Convert.ToDouble(dr["Temperature"]));
                                dr["TemperatureUnit"] = "F";
                            }
                        }
                    }
                }
                return myTable;
            }
            
        }

        /// <summary>
        /// Return the realtime store data for export to excel
        /// </summary>
        public static DataTable ReturnRealStoreDataForExport()
        {
            // Returns the whole Real table, unconverted, for export.
            string cmdText = "Select * from Real";
            return FindDatas(cmdText);
        }

        /// <summary>
        /// return the distinct date picks of the saved records
        /// </summary>
        public static DataTable GetRecordTitlesDatePick()
        {
            // Returns one row per distinct DatePick text among the saved titles.
            string cmdText = "Select DISTINCT DatePick from RealTitle";
            return FindDatas(cmdText);
        }

        /// <summary>
        /// 返回指定的realtitle的相关信息
        /// </summary>
        /// <param name="realtitleID"></param>
        /// <returns></returns>
        public static DataTable GetRecordTitleInfo(string realtitleID)
        {
            string cmdText = "Select * from RealTitle where ID=?";
            return FindDatas(cmdText, realtitleID);
        }

        /// <summary>
        /// 返回指定datepicker下，之前的temprecord的相关的内容
        /// </summary>
        /// <param name="datePic"></param>
        /// <returns></returns>
        public static DataTable GetRecordGraphNameBasedOnDatePick(string datePic)
        {
            // datePic must equal the 'yyyy-MM-dd' text that AddRealTitle writes.
            string cmdText = "Select ID, GraphName from RealTitle where datePick = ?";
            return FindDatas(cmdText, datePic);
        }

        /// <summary>
        /// 删除指定的保存的realtime的内容
        /// </summary>
        /// <param name="savedID"></param>
        public static void DeleteReplayStoreData(string savedID)
        {
            // The title row is deleted first, then its saved readings, as two independent
            // statements.
            string cmdText = "delete from RealTitle where ID =?";
            ExecuteNonQuery(cmdText, savedID);
            cmdText = "delete from RealSaved where RealTitleID=?";
            ExecuteNonQuery(cmdText, savedID);
        }
        #endregion Real

        #region Basic

        public static void AddBasic(BasicRecord br)
        {
            DateTime myTime = DateTime.Now;
            string nowData = myTime.ToString("yyyy-MM-dd HH:mm:ss");
            // Fourteen placeholders take fourteen values in column order, and ShowInPC is fixed at
            // 1 in the text. ReadTime comes from br.CreationDate, and ImportDate is the moment of
            // this call.
            string cmdText = "insert into Basic (ReadTime, Temperature, TemperatureUnit, Emissivity, Transmittance, TransmittanceEnab, BackComp, BackCompUnit, BackCompEnab, ImportDate, ShowInPC, DispTransmittance, DispEmissivity, DispBackComp, DispTemperature) values (?,?,?,?,?,?,?,?,?,?, 1,?,?,?,?)";
            ExecuteNonQuery(cmdText, br.CreationDate.ToString("yyyy-MM-dd HH:mm:ss"), br.Temperature, Convert.ToString(br.TemperatureUnit), br.Emissivity, br.TransmittanceCompensationParameters, Convert.ToString(br.TransmittanceCompensationEnable), br.BackgroundCompensationParameters, Convert.ToString(br.BackgroundCompensationUnit), Convert.ToString(br.BackgroundCompensationEnabled), nowData, Convert.ToString(br.DispTransmittance), Convert.ToString(br.DispEmissivity), Convert.ToString(br.DisplayBackgroundCompensation), Convert.ToString(br.DisplayTemperature));
        }

        public static DataTable ReturnBasicsForReport()
        {
            // Columns are renamed Time and Unit for the report, and temperatures are returned as
            // stored, without unit conversion.
            string cmdText = "select ReadTime as Time, Temperature, TemperatureUnit as Unit from Basic";
            return FindDatas(cmdText);
        }

        public static DataTable ReturnBasicsForReport(DateTime startDate, DateTime endDate)
        {
            // Both bounds are inclusive and compared as text. This sorts correctly because
            // ReadTime is stored in the same fixed-width 'yyyy-MM-dd HH:mm:ss' format used for the
            // bounds.
            string cmdText = "select ReadTime as Time, Temperature, TemperatureUnit as Unit from Basic where readtime>=? and readtime <=?";
            return FindDatas(cmdText, startDate.ToString("yyyy-MM-dd HH:mm:ss"), endDate.ToString("yyyy-MM-dd HH:mm:ss"));
        }

        public static DataTable ReturnBasics()
        {
            string cmdText = "select * from Basic order by ID";
            return FindDatas(cmdText);
        }

        public static void DeleteOneBasic(int id)
        {
            // id is an int written directly into the SQL text.
            string cmdText = "delete from basic where ID = " + id;
            ExecuteNonQuery(cmdText);
        }

        public static void DeleteAllBasicData()
        {
            string cmdText = "delete from basic";
            ExecuteNonQuery(cmdText);
        }
        #endregion Basic

        #region Trend

        /// <summary>
        /// 保存趋势数据
        /// </summary>
        /// <param name="tcr"></param>
        public static void AddTrend(TrendCurvePointer tcr)
        {
            string cmdText;
            cmdText = "insert into Trend (TimeSpan, TrendGuid, Emissivity, Transmittance, TransmittanceEnable, Background, BackgroundEnable, CreateDate) values (?,?,?,?,?,?,?,?)";

            // save it on screen
            Console.WriteLine(cmdText);

            // The Trend header is inserted by its own ExecuteNonQuery and committed before the
            // points' transaction starts. A failure among the points therefore rolls back only the
            // points and leaves the header row in place.
            ExecuteNonQuery(cmdText, tcr.TimeSpan, tcr.TrendGuid, tcr.CurveEmissivity, tcr.CurveTransmittanceCompensationParameters, Convert.ToString(tcr.CurveTransmittanceCompensationEnable), tcr.CurveBackgroundCompensationParameters, Convert.ToString(tcr.CurveBackgroundCompensationEnabled), tcr.CreationDate.ToString("yyyy-MM-dd HH:mm:ss"));

            List<KeyValuePair<string, object[]>> sqlCommandList = new List<KeyValuePair<string, object[]>>();
            // Each TrendCurveRecord becomes one TrendPoint row keyed by the header's TrendGuid,
            // and all of them commit together in the transaction below.
            foreach (TrendCurveRecord tcv in tcr.TrendCurveRecords)
            {
                cmdText = "insert into TrendPoint (TrendGuid, PointNumber, Display, Temperature, UnitType) values (?,?,?,?,?)";
                sqlCommandList.Add(new KeyValuePair<string, object[]>(cmdText, new object[] { tcr.TrendGuid, tcv.PointNum, tcv.DisplayTemperature, tcv.Temperature, tcv.TemperatureUnit.ToString() }));
            }
            ExecuteSqlTran(sqlCommandList);
        }

        public static void DeleteTrend(string trendGuid)
        {
            // The header is deleted before the points, as two separate statements.
            string cmdText = "delete from Trend where trendguid=?";
            ExecuteNonQuery(cmdText, trendGuid);
            cmdText = "delete from TrendPoint where trendGuid=?";
            ExecuteNonQuery(cmdText, trendGuid);
        }

        /// <summary>
        /// 返回保存的趋势数据
        /// </summary>
        /// <param name="trendGuid"></param>
        /// <returns></returns>
        public static TrendCurvePointer ReturnTrend(string trendGuid)
        {
            TrendCurvePointer res = new TrendCurvePointer();
            string cmdText = "select * from Trend where TrendGuid = ?";
            DataTable myDT = FindDatas(cmdText, trendGuid);

            // No header row gives null; otherwise only the first header row is read.
            if (myDT.Rows.Count == 0)
                return null;

            res.CreationDate = Convert.ToDateTime(myDT.Rows[0]["CreateDate"]);
            res.TrendGuid = myDT.Rows[0]["TrendGuid"].ToString();
            res.CurveEmissivity = Convert.ToDouble(myDT.Rows[0]["Emissivity"]);
            res.CurveTransmittanceCompensationParameters = Convert.ToDouble(myDT.Rows[0]["Transmittance"]);
            res.CurveTransmittanceCompensationEnable = Convert.ToBoolean(myDT.Rows[0]["TransmittanceEnable"]);
            res.CurveBackgroundCompensationParameters = Convert.ToDouble(myDT.Rows[0]["Background"]);
            res.CurveBackgroundCompensationEnabled = Convert.ToBoolean(myDT.Rows[0]["BackgroundEnable"]);
            res.TimeSpan = Convert.ToInt32(myDT.Rows[0]["TimeSpan"]);

            cmdText = "select * from TrendPoint where TrendGuid = ?";
            DataTable myDT2 = FindDatas(cmdText, trendGuid);

            // For each record, get the temperature point information
            TrendCurveRecord tcr;
            foreach (DataRow dr in myDT2.Rows)
            {
                tcr = new TrendCurveRecord();

                tcr.PointNum = Convert.ToInt32(dr["PointNumber"]);
                tcr.Temperature = Convert.ToDouble(dr["Temperature"]);
                // unittype must hold the enum name text that AddTrend writes with
                // UnitType.ToString.
                tcr.TemperatureUnit = (UnitType)Enum.Parse(typeof(UnitType), dr["unittype"].ToString());
                tcr.DisplayTemperature = dr["Display"].ToString();

                res.TrendCurveRecords.Add(tcr);
            }

            
            // The first point's unit decides for the whole trend, and a trend with no points is
            // never converted. When converting, the header's background compensation moves with
            // the points, while emissivity and transmittance stay as stored.
            if (res.TrendCurveRecords.Count > 0 && res.TrendCurveRecords[0].TemperatureUnit != Program.DisplayUnit)
            {
                if (Program.DisplayUnit == UnitType.C)
                {
                    res.CurveBackgroundCompensationParameters = KCommon.F2C(res.CurveBackgroundCompensationParameters);

                    foreach (TrendCurveRecord tcrlist in res.TrendCurveRecords)
                    {
                        tcrlist.Temperature = KCommon.F2C(tcrlist.Temperature);
                        tcrlist.TemperatureUnit = UnitType.C;
                        // Display text containing '--' becomes the dashed placeholder in the new
                        // unit instead of being rebuilt from the number.
                        if (tcrlist.DisplayTemperature.Contains("--"))
                        {
                            tcrlist.DisplayTemperature = "----.-C";
                        }
                        else
                        {
                            tcrlist.DisplayTemperature = tcrlist.Temperature + "C";
                        }
                    }
                }
                else
                {
                    res.CurveBackgroundCompensationParameters = KCommon.C2F(res.CurveBackgroundCompensationParameters);

                    foreach (TrendCurveRecord tcrlist in res.TrendCurveRecords)
                    {
                        tcrlist.Temperature = KCommon.C2F(tcrlist.Temperature);
                        tcrlist.TemperatureUnit = UnitType.F;
                        if (tcrlist.DisplayTemperature.Contains("--"))
                        {
                            tcrlist.DisplayTemperature = "----.-F";
                        }
                        else
                        {
                            tcrlist.DisplayTemperature = tcrlist.Temperature + "F";
                        }
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// return all the saved trends in the database 
        /// </summary>
        /// <returns></returns>
        public static List<TrendCurvePointer> ReturnAllTrendsInDB()
        {
            // Each trend is loaded in full through ReturnTrend. With N trends this costs 1 + 2N
            // queries: the GUID list, then a header query and a points query per trend.
            List<TrendCurvePointer> res = new List<TrendCurvePointer>();

            string cmdText = "select TrendGuid from Trend";
            DataTable myDT = FindDatas(cmdText);
            foreach (DataRow dr in myDT.Rows)
            {
                res.Add(ReturnTrend(dr["TrendGuid"].ToString()));
            }

            return res;
        }

        public static DataTable ReturnTrendPointForReport(string trendGuid)
        {
            // Points are returned as stored for the report, with PN and Unit aliases and no unit
            // conversion.
            string cmdText = "select PointNumber as PN, Temperature, UnitType as Unit from TrendPoint where TrendGuid=?";
            return FindDatas(cmdText, trendGuid);
        }
        #endregion Trend

        /// <summary>
        /// When download the data from the database, the force download will erase all the data in the provious downloaded files
        /// </summary>
        public static void DeleteAllTrendDataBeforeDownload()
        {
            // Both trend tables are emptied by two separate statements, points first and headers
            // second.
            string cmdText = "delete from TrendPoint";
            ExecuteNonQuery(cmdText);
            cmdText = "delete from Trend";
            ExecuteNonQuery(cmdText);
        }


        #region ConnectionHistory

        // add the connection information to the database
        public static void AddConnectionHistory(ModelInfo mi, string meterSN)
        {
            DateTime myTime = DateTime.Now;
            string nowTime = myTime.ToString("yyyy-MM-dd HH:mm:ss");
            // mi.ModelID is an int written into the SQL text, and the serial number and time are
            // bound. mi must not be null, because ModelID is read from it.
            string cmdText = "insert into ConnectHis (SN, ConnectTime, ModelID) values (?,?," + mi.ModelID + ")";

            ExecuteNonQuery(cmdText, meterSN, nowTime);
        }

        /// <summary>
        /// 返回仪表的类型、详细信息。
        /// </summary>
        /// <param name="modelName"></param>
        /// <returns></returns>
        public static ModelInfo GetModelInfo(string modelName)
        {
            // 如果属于已知的仪表类型，查询数据库获得，如果不属于已知，则建立一个新类型
            ModelInfo mi = new ModelInfo();
            // modelName is compared with ModelCode, not ModelName, and only the first matching row
            // is read.
            string cmdText = "select * from Model where ModelCode=?";
            DataTable dt = FindDatas(cmdText, modelName);
            if (dt.Rows.Count > 0)
            {
                mi.ModelID = Convert.ToInt32(dt.Rows[0]["ID"]);
                mi.ModelName = dt.Rows[0]["ModelName"].ToString();
                mi.ModelCode = dt.Rows[0]["ModelCode"].ToString();
                mi.LowestTempC = Convert.ToDouble(dt.Rows[0]["LowestTempC"]);
                mi.HighestTempC = Convert.ToDouble(dt.Rows[0]["HighestTempC"]);
                mi.LowestTempF = Convert.ToDouble(dt.Rows[0]["LowestTempF"]);
                mi.HighestTempF = Convert.ToDouble(dt.Rows[0]["HighestTempF"]);
            }
            else
            {
                // An unmatched code gets a ModelInfo with ModelID 5 and zero temperature limits.
                // No Model row is inserted, so AddConnectionHistory records ModelID 5 for that
                // meter.
                mi.ModelID = 5;
                mi.ModelName = "Unknow";
                mi.ModelCode = "Unknow";
                mi.LowestTempC = 0.0;
                mi.HighestTempC = 0.0;
                // The Fahrenheit limits are C2F of 0.0, and the high limit copies the low one, so
                // the range has zero width in both units.
                mi.LowestTempF = KCommon.C2F(0.0);
                mi.HighestTempF = mi.LowestTempF;
            }

            return mi;
        }
        #endregion

        #region data analysis

        public static DataTable ReturnAnalysisProfileValue(string profileLevel1, string profileLevel2)
        {
            
            // Profiles are matched on Level1 and Level2 only, while ImportProfileToDB also tells
            // profiles apart by TestPoint, so several rows can match here. Sorting by ID makes row
            // 0 the match with the lowest ID.
            string cmdText = "select * from Profiles where Level1=? and level2=? order by ID";
            DataTable myDT = FindDatas(cmdText, profileLevel1, profileLevel2);
            if (myDT.Rows.Count == 1)
            {
                string profileGUID = myDT.Rows[0]["GUID"].ToString();
                // Readings come back grouped by test point, then in ID order within each point.
                cmdText = "select ID, TestPointID, ImportDate, TakeTime, DispTemperature,  Temperature, DispEmissivity from ProfileTempValue Where ProfileID=? order by TestPointID, ID ";
                return FindDatas(cmdText, profileGUID);
            }
            else if (myDT.Rows.Count == 0)
            {
                // When no profile matches, the miss is logged and null is returned, so callers
                // must handle null.
                Program.log.WriteException("Find data for analysis: did not find the profile from datatable");
                return null;
            }
            else
            {
                // When several profiles match, this is logged and the one with the lowest ID is
                // used, just as in the single-match case.
                Program.log.WriteException("Find data for analysis: find more than one profile from datatabase");
                string profileGUID = myDT.Rows[0]["GUID"].ToString();
                cmdText = "select ID, TestPointID, ImportDate, TakeTime, DispTemperature,  Temperature, DispEmissivity from ProfileTempValue Where ProfileID=? order by TestPointID, ID";
                return FindDatas(cmdText, profileGUID);
            }
        }

        public static DataTable ReturnAnalysisProfileValue(string profileLevel1, string profileLevel2, DateTime startDate, DateTime endDate)
        {
            string cmdText = "select * from Profiles where Level1=? and level2=? order by ID";
            DataTable myDT = FindDatas(cmdText, profileLevel1, profileLevel2);

            if (myDT.Rows.Count == 1)
            {
                string profileGUID = myDT.Rows[0]["GUID"].ToString();
                cmdText = "select ID, TestPointID, ImportDate, TakeTime, DispTemperature,  Temperature, DispEmissivity from ProfileTempValue Where ProfileID=? order by TestPointID, ID ";
                myDT = FindDatas(cmdText, profileGUID);
                // An empty reading table is returned as is, not as null.
                if (myDT.Rows.Count == 0)
                {
                    return myDT;
                }

                // so far so good, just extract out the records using the time range
                for (int counter = myDT.Rows.Count - 1; counter >=0; counter--)
                {
                    // The loop runs backward so that RemoveAt does not shift rows it has yet to
                    // visit: with five rows, removing index 3 leaves indexes 0 to 2 where they
                    // were. Both bounds are inclusive, and each TakeTime text must parse with
                    // Convert.ToDateTime.
                    DateTime curDT = Convert.ToDateTime(myDT.Rows[counter]["TakeTime"]);
                    if (!(curDT >= startDate && curDT <= endDate))
                    {
                        myDT.Rows.RemoveAt(counter);
                    }
                }
                return myDT;
            }
            else if (myDT.Rows.Count == 0)
            {
                Program.log.WriteException("Find data for analysis: did not find the profile from datatable");
                return null;
            }
            else
            {
                Program.log.WriteException("Find data for analysis: find more than one profile from datatabase");
                string profileGUID = myDT.Rows[0]["GUID"].ToString();
                cmdText = "select ID, TestPointID, ImportDate, TakeTime, DispTemperature,  Temperature, DispEmissivity from ProfileTempValue Where ProfileID=? order by TestPointID, ID";
                return FindDatas(cmdText, profileGUID);
            }
        }

        /// <summary>
        /// Uses the same profile lookup as ReturnAnalysisProfileValue, narrowed to one test point
        /// whose int ID is written into the SQL text.
        /// </summary>
        public static DataTable ReturnAnalysisTestPointValue(string profileLevel1, string profileLevel2, int testPointID)
        {
            string cmdText = "select * from Profiles where Level1=? and level2=? order by ID";
            DataTable myDT = FindDatas(cmdText, profileLevel1, profileLevel2);
            if (myDT.Rows.Count == 1)
            {
                string profileGUID = myDT.Rows[0]["GUID"].ToString();
                cmdText = "select ID, ImportDate, TakeTime, DispTemperature,  Temperature, DispEmissivity from ProfileTempValue Where ProfileID=? and TestPointID=" + testPointID + " order by ID";
                return FindDatas(cmdText, profileGUID);
            }
            else if (myDT.Rows.Count == 0)
            {
                Program.log.WriteException("Find data for analysis: did not find the profile from datatable");
                return null;
            }
            else
            {
                Program.log.WriteException("Find data for analysis: find more than one profile from datatabase");
                string profileGUID = myDT.Rows[0]["GUID"].ToString();
                cmdText = "select ID, ImportDate, TakeTime, DispTemperature,  Temperature, DispEmissivity from ProfileTempValue Where ProfileID=? and TestPointID=" + testPointID + " order by ID";
                return FindDatas(cmdText, profileGUID);
            }
        }

        /// <summary>
        /// Adds the in-memory date filter of the dated ReturnAnalysisProfileValue overload to the
        /// single test-point query.
        /// </summary>
        public static DataTable ReturnAnalysisTestPointValue(string profileLevel1, string profileLevel2, int testPointID, DateTime startDate, DateTime endDate)
        {
            string cmdText = "select * from Profiles where Level1=? and level2=? order by ID";
            DataTable myDT = FindDatas(cmdText, profileLevel1, profileLevel2);

            if (myDT.Rows.Count == 1)
            {
                string profileGUID = myDT.Rows[0]["GUID"].ToString();
                cmdText = "select ID, ImportDate, TakeTime, DispTemperature,  Temperature, DispEmissivity from ProfileTempValue Where ProfileID=? and TestPointID=" + testPointID + " order by ID";
                myDT = FindDatas(cmdText, profileGUID);
                if (myDT.Rows.Count == 0)
                {
                    return myDT;
                }

                // so far so good, just extract out the records using the time range
                for (int counter = myDT.Rows.Count - 1; counter >= 0; counter--)
                {
                    // Rows outside startDate to endDate are removed only from the returned table,
                    // never from the database.
                    DateTime curDT = Convert.ToDateTime(myDT.Rows[counter]["TakeTime"]);
                    if (!(curDT >= startDate && curDT <= endDate))
                    {
                        myDT.Rows.RemoveAt(counter);
                    }
                }
                return myDT;
            }
            else if (myDT.Rows.Count == 0)
            {
                Program.log.WriteException("Find data for analysis: did not find the profile from datatable");
                return null;
            }
            else
            {
                Program.log.WriteException("Find data for analysis: find more than one profile from datatabase");
                string profileGUID = myDT.Rows[0]["GUID"].ToString();
                cmdText = "select ID, ImportDate, TakeTime, DispTemperature,  Temperature, DispEmissivity from ProfileTempValue Where ProfileID=? and TestPointID=" + testPointID + " order by ID";
                return FindDatas(cmdText, profileGUID);
            }
        }

        #endregion
    }
}
