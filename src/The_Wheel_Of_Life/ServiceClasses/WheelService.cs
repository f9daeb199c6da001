/*
 * Stores a wheel-style life assessment in a local database file reached through the App's Database
 * object. Projects own collections and areas, and each point ties one project, one collection and
 * one area together. InitializeFile must run first, since it sets FilePath and opens the database;
 * when the file is missing it also creates the four tables and seeds a demo project. Every query
 * is built as text from pieces returned by StringCipher.DecryptString, with free-text values
 * passed through EscapeSql. Load methods turn rows into observable collections, and the two score
 * methods compute active-point percentages from those loaded lists without touching the database.
 */
using System.Windows;
using System.Collections.ObjectModel;
using System.Linq;
using The_Wheel_Of_Life.DataClasses;

using System.Data;
using System;
using System.IO;
using System.Windows.Media;

namespace The_Wheel_Of_Life.ServiceClasses
{
    /// <summary>
    /// Holds no connection of its own; every query goes through CurrentApp.Database, so
    /// InitializeFile has to have opened the database before any other query method is called.
    /// </summary>
    public class WheelService
    {
        /// <summary>
        /// Set once in the constructor and joined to the data folder path in InitializeFile.
        /// </summary>
        public string FileName; // database file name
        /// <summary>
        /// Stays null until InitializeFile runs; the open calls and GetFileCreationTime read it.
        /// </summary>
        public string FilePath; // full path of the database file
        /// <summary>
        /// Eleven fixed colours that GetColor hands out to areas by their row position.
        /// </summary>
        public Color[] Palette; // Colors

        /// <summary>
        /// Casts Application.Current to App on each access, so it only works while the running
        /// application object is an App.
        /// </summary>
        public static App CurrentApp { get {return (App)Application.Current;}}

        public WheelService()
        {
            // The name is whatever StringCipher.DecryptString returns for this argument;
            // InitializeFile appends it to the data folder.
            FileName = StringCipher.DecryptString("wolapp.db");
            // Every alpha value is 255, so area colours are fully opaque; the number of entries
            // here sets the wrap-around point in GetColor.
            Palette = new Color[] {
                new Color {R=  248, G=  200, B= 73, A = 255},
                new Color {R=  196, G=  174, B= 211, A = 255},
                new Color {R=  237, G=  243, B= 73, A = 255},
                new Color {R=  232, G=  230, B= 146, A = 255},
                new Color {R=  111, G=  219, B= 197, A = 255},
                new Color {R=  224, G=  118, B= 153, A = 255},
                new Color {R=  95, G=  189, B= 232, A = 255},
                new Color {R=  164, G=  207, B= 90, A = 255},
                new Color {R=  255, G=  38, B= 0, A = 255},
                new Color {R=  0, G=  249, B= 0, A = 255},
                new Color {R=  0, G=  0, B= 249, A = 255}
            };
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; a null input comes back as null, which the string concatenation in the
        /// callers then adds as nothing.
        /// </summary>
        private static string EscapeSql(string text)
        {
            return text == null ? text : text.Replace("'", "''");
        }

        /// <summary>
        /// Wraps indexes past the end of the palette with a modulo, so with 11 colours index 13
        /// gives 13 % 11 = 2, the third colour; indexes 0 to 10 are returned directly.
        /// </summary>
        public Color GetColor(int index)
        {
            // Expects a non-negative index, since only values at or above the count are reduced.
            if (index >= Palette.Count())
            {
                index = index % Palette.Count();
            }
            return Palette[index];
        }

        /// <summary>
        /// Takes one of two paths: a missing file is created, opened, given its schema and seeded,
        /// while an existing file is only opened.
        /// </summary>
        public void InitializeFile()//create db if not exist
        {
            // Plain concatenation, so the data folder text has to end with a path separator
            // already for this to form a valid path.
            FilePath = StringCipher.GetDataFolder() + FileName;
            if (!File.Exists(FilePath))
            {
                try
                {
                    // Closing the returned stream at once releases the handle so Database.Open can
                    // use the empty file.
                    File.Create(FilePath).Close(); // create file
                    // Records the creation time that GetFileCreationTime later reports; any
                    // failure creating the file or setting the time is swallowed and the code
                    // still goes on to open the path.
                    File.SetCreationTime(FilePath, DateTime.Now);
                }catch(Exception){}

                // Opened before the table statements below, because they all run through this same
                // Database object.
                CurrentApp.Database.Open(FilePath);
                // Project table: an integer primary key and a name, read back as columns 0 and 1
                // in LoadProjects.
                CurrentApp.Database.ExecuteNonQuery(StringCipher.DecryptString("create table ")
                    + StringCipher.DecryptString("sample_project") + "("
                    + StringCipher.DecryptString("ID") + StringCipher.DecryptString(" INTEGER PRIMARY KEY, ")
                    + StringCipher.DecryptString("NAME") + StringCipher.DecryptString(" string")
                    + ")");
                // Collection table: each row points to its project through PRJ_ID.
                CurrentApp.Database.ExecuteNonQuery(StringCipher.DecryptString("create table ")
                    + StringCipher.DecryptString("sample_collection") + "("
                    + StringCipher.DecryptString("ID") + StringCipher.DecryptString(" INTEGER PRIMARY KEY, ")
                    + StringCipher.DecryptString("PRJ_ID") + StringCipher.DecryptString(" INTEGER, ")
                    + StringCipher.DecryptString("NAME") + StringCipher.DecryptString(" string")
                    + ")");
                // Area table: PRIORITY is the value LoadAreas reads back as Level and sorts by,
                // and InsertArea always writes COMMENT empty.
                CurrentApp.Database.ExecuteNonQuery(StringCipher.DecryptString("create table ")
                    + StringCipher.DecryptString("sample_area") + "("
                    + StringCipher.DecryptString("ID") + StringCipher.DecryptString(" INTEGER PRIMARY KEY, ")
                    + StringCipher.DecryptString("PRJ_ID") + StringCipher.DecryptString(" INTEGER, ")
                    + StringCipher.DecryptString("NAME") + StringCipher.DecryptString(" string, ")
                    + StringCipher.DecryptString("PRIORITY") + StringCipher.DecryptString(" INTEGER, ")
                    + StringCipher.DecryptString("COMMENT") + StringCipher.DecryptString(" string")
                    + ")");
                // Point table: this column order fixes the ItemArray indexes in LoadPoints (0 ID,
                // 1 POSITION, 2 PRJ_ID, 3 CLC_ID, 4 AREA_ID, 5 NAME, 6 STATUS, 7 PRIORITY).
                CurrentApp.Database.ExecuteNonQuery(StringCipher.DecryptString("create table ")
                    + StringCipher.DecryptString("sample_point") + "("
                    + StringCipher.DecryptString("ID") + StringCipher.DecryptString(" INTEGER PRIMARY KEY, ")
                    + StringCipher.DecryptString("POSITION") + StringCipher.DecryptString(" INTEGER, ")
                    + StringCipher.DecryptString("PRJ_ID") + StringCipher.DecryptString(" INTEGER, ")
                    + StringCipher.DecryptString("CLC_ID") + StringCipher.DecryptString(" INTEGER, ") // to which collection this point refer
                    + StringCipher.DecryptString("AREA_ID") + StringCipher.DecryptString(" INTEGER, ") // to which Area this point refer
                    + StringCipher.DecryptString("NAME") + StringCipher.DecryptString(" string, ")
                    + StringCipher.DecryptString("STATUS") + StringCipher.DecryptString(" INTEGER, ") // boolean to save in db = 0/1  to save in wol false/true
                    + StringCipher.DecryptString("PRIORITY") + StringCipher.DecryptString(" INTEGER")
                    + ")");
                // Seeding happens only on this first-creation path, after all four tables exist.
                ImportSampleProject(The_Wheel_Of_Life.Properties.Resources.Example_SampleProject); // insert demo project
                // Leaves early because the database is already open here; without it the open call
                // below would run a second time on the same file.
                return;
            }
            CurrentApp.Database.Open(FilePath);
        }
        /// <summary>
        /// Inserts a project, looks its ID up again by name, then attaches three demo collections
        /// and eight demo areas to that ID.
        /// </summary>
        public void ImportSampleProject(string name)
        {
            string query = StringCipher.DecryptString("insert into ")
                + StringCipher.DecryptString("sample_project") + "("
                + StringCipher.DecryptString("NAME")
                + ")" + StringCipher.DecryptString(" values ") + "("
                + "'" + EscapeSql(name) + "')";
            CurrentApp.Database.ExecuteNonQuery(query); // insert default project
            // and collections
            query = StringCipher.DecryptString("select ID from ")
                + StringCipher.DecryptString("sample_project")
                + StringCipher.DecryptString(" where ")
                + StringCipher.DecryptString("NAME")
                + "='" + EscapeSql(name) + StringCipher.DecryptString("'");
            // select ID from "sample_project" where name=' [name] '
            DataTable table = CurrentApp.Database.ExecuteQuery(query);
            // If the name lookup finds nothing, the project keeps no collections or areas; when
            // several projects share the name, the first row the query yields is used, which is
            // not necessarily the one just inserted.
            if (0 < table.Rows.Count)
            {
                // The ID arrives boxed; GetHashCode turns it into the int the insert methods take,
                // which equals the ID itself for non-negative integer values that fit in an int.
                InsertCollection(The_Wheel_Of_Life.Properties.Resources.Example_Collection_1, table.Rows[0].ItemArray[0].GetHashCode());
                InsertCollection(The_Wheel_Of_Life.Properties.Resources.Example_Collection_2, table.Rows[0].ItemArray[0].GetHashCode());
                InsertCollection(The_Wheel_Of_Life.Properties.Resources.Example_Collection_3, table.Rows[0].ItemArray[0].GetHashCode());
                // and areas
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_1, 5, table.Rows[0].ItemArray[0].GetHashCode());
                // Every demo area gets the same priority of 5, so none outranks another when
                // LoadAreas sorts by priority.
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_2, 5, table.Rows[0].ItemArray[0].GetHashCode());
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_3, 5, table.Rows[0].ItemArray[0].GetHashCode());
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_4, 5, table.Rows[0].ItemArray[0].GetHashCode());
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_5, 5, table.Rows[0].ItemArray[0].GetHashCode());
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_6, 5, table.Rows[0].ItemArray[0].GetHashCode());
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_7, 5, table.Rows[0].ItemArray[0].GetHashCode());
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_8, 5, table.Rows[0].ItemArray[0].GetHashCode());
            }
        }
        /// <summary>
        /// Both values are written as quoted text; the name is escaped, while the project ID
        /// contains only digits.
        /// </summary>
        public void InsertCollection(string name, int projectId)
        {
            string query = StringCipher.DecryptString("insert into ")
                + StringCipher.DecryptString("sample_collection") + "("
                + StringCipher.DecryptString("PRJ_ID") + StringCipher.DecryptString(", ")
                + StringCipher.DecryptString("NAME")
                + ")" + StringCipher.DecryptString(" values ") + "("
                + "'" + projectId.ToString()
                + "', '" + EscapeSql(name)
                + "' )";
            CurrentApp.Database.ExecuteNonQuery(query);
        }
        /// <summary>
        /// The value argument fills PRIORITY, and COMMENT is always written as an empty string.
        /// </summary>
        public void InsertArea(string name, int value, int projectId)
        {
            string query = StringCipher.DecryptString("insert into ")
                + StringCipher.DecryptString("sample_area") + "("
                + StringCipher.DecryptString("PRJ_ID") + StringCipher.DecryptString(", ")
                + StringCipher.DecryptString("NAME") + StringCipher.DecryptString(", ")
                + StringCipher.DecryptString("COMMENT") + StringCipher.DecryptString(", ")
                + StringCipher.DecryptString("PRIORITY")
                + ")" + StringCipher.DecryptString(" values ") + "("
                + "'" + projectId.ToString()
                + "', '" + EscapeSql(name)
                + "', '" + ""
                + "', '" + value
                + "' )";
            CurrentApp.Database.ExecuteNonQuery(query);
        }

        // ************************************************
        //           PROJECT QUERIES (to db file)
        // ************************************************

        public DateTime GetFileCreationTime() { return File.GetCreationTime(FilePath); }
        /// <summary>
        /// Reads column 0 as Id and column 1, the name, as Label; the query has no filter, so the
        /// result covers the whole file.
        /// </summary>
        public ObservableCollection<NamedValue> LoadProjects()
        { // get all projects from current database
            ObservableCollection<NamedValue> projects = new ObservableCollection<NamedValue>();
            DataTable query = CurrentApp.Database.ExecuteQuery(StringCipher.DecryptString("select * from sample_project")); //get all project from last dbf file
            for (int index = 0; index < query.Rows.Count; index++)
            {
                projects.Add(new NamedValue {
                    Id = query.Rows[index].ItemArray[0].GetHashCode(),
                    Count = query.Rows[index].ItemArray[1].GetHashCode(),
                    Label = query.Rows[index].ItemArray[1] as string
                });
            }
            return projects;
        }
        /// <summary>
        /// Rows come back by descending priority and each area takes its colour from its row index,
        /// so changing priorities can change which palette colour an area shows. Progress starts at
        /// 0 until ComputeAreaScores fills it in.
        /// </summary>
        public ObservableCollection<Rating> LoadAreas(int projectId)
        { // get all Areas only with perticular project_id
            ObservableCollection<Rating> areas = new ObservableCollection<Rating>();
            // The project ID is compared as quoted text, the same form the insert methods write it
            // in.
            DataTable query = CurrentApp.Database.ExecuteQuery(StringCipher.DecryptString("select * from sample_area where PRJ_ID='") + projectId.ToString() + StringCipher.DecryptString("' order by PRIORITY DESC"));
            for (int row = 0; row < query.Rows.Count; row++)
            {
                // Columns follow the area table: 0 ID, 1 PRJ_ID, 2 NAME, 3 PRIORITY read as Level;
                // COMMENT in column 4 is not read.
                var area = new Rating
                {
                    Id = query.Rows[row].ItemArray[0].GetHashCode(),
                    ProjectId = query.Rows[row].ItemArray[1].GetHashCode(),
                    Title = query.Rows[row].ItemArray[2] as string,
                    Level = query.Rows[row].ItemArray[3].GetHashCode(),
                    Progress = 0
                };
                // With more than 11 areas the colours repeat, e.g. row 11 gets the first colour
                // again.
                area.Colour = GetColor(row);
                areas.Add(area);
            }
            return areas;
        }
        public ObservableCollection<ScoreRange> LoadCollections(int projectId)
        { // get all collections only with perticular project_id
            ObservableCollection<ScoreRange> collections = new ObservableCollection<ScoreRange>();
            // There is no ORDER BY, so collections come back in whatever order the database
            // returns them.
            DataTable query = CurrentApp.Database.ExecuteQuery(StringCipher.DecryptString("select * from sample_collection where PRJ_ID='") + projectId.ToString() + StringCipher.DecryptString("'"));
            for (int index = 0; index < query.Rows.Count; index++)
            {
                collections.Add(new ScoreRange
                {
                    Id = query.Rows[index].ItemArray[0].GetHashCode(),
                    ProjectId = query.Rows[index].ItemArray[1].GetHashCode(),
                    Title = query.Rows[index].ItemArray[2] as string
                });
            }
            return collections;
        }
        /// <summary>
        /// Returns every point of the project across all its collections and areas; the score
        /// methods filter this list afterwards.
        /// </summary>
        public ObservableCollection<Checkpoint> LoadPoints(int projectId)
        {
            ObservableCollection<Checkpoint> points = new ObservableCollection<Checkpoint>();
            DataTable query = CurrentApp.Database.ExecuteQuery(StringCipher.DecryptString("select * from sample_point where PRJ_ID='") + projectId.ToString() + StringCipher.DecryptString("'"));
            for (int index = 0; index < query.Rows.Count; index++)
            {
                // The indexes follow the point table's column order, which is why AreaId reads
                // column 4 and CollectionId reads column 3. IsActive is true only when STATUS is
                // 1, matching the "1" or "0" that InsertPoint writes.
                points.Add(new Checkpoint
                {
                    Id = query.Rows[index].ItemArray[0].GetHashCode(),
                    Position = query.Rows[index].ItemArray[1].GetHashCode(),
                    ProjectId = query.Rows[index].ItemArray[2].GetHashCode(),
                    AreaId = query.Rows[index].ItemArray[4].GetHashCode(),
                    CollectionId = query.Rows[index].ItemArray[3].GetHashCode(),
                    Title = query.Rows[index].ItemArray[5] as string,
                    IsActive = 1 == query.Rows[index].ItemArray[6].GetHashCode(),
                    Priority = query.Rows[index].ItemArray[7].GetHashCode()
                });
            }
            return points;
        }

        /// <summary>
        /// Seeds the same demo collections and areas as ImportSampleProject, but finds the project
        /// with max(ID), so among several projects with this name the highest ID receives them.
        /// </summary>
        public void ImportProjectByName(string name)
        {
            string query = StringCipher.DecryptString("insert into ")
                + StringCipher.DecryptString("sample_project") + "("
                + StringCipher.DecryptString("NAME")
                + ")" + StringCipher.DecryptString(" values ") + "("
                + "'" + EscapeSql(name) + "')";
            CurrentApp.Database.ExecuteNonQuery(query); // insert default project
            // and collections
            DataTable table = CurrentApp.Database.ExecuteQuery(StringCipher.DecryptString("select max(ID) from sample_project where name='") + EscapeSql(name) + StringCipher.DecryptString("'"));
            // The aggregate query yields a single row, so the body normally runs once.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                var projectId = table.Rows[i].ItemArray[0].GetHashCode();
                InsertCollection(The_Wheel_Of_Life.Properties.Resources.Example_Collection_1, projectId);
                InsertCollection(The_Wheel_Of_Life.Properties.Resources.Example_Collection_2, projectId);
                InsertCollection(The_Wheel_Of_Life.Properties.Resources.Example_Collection_3, projectId);
                // and areas
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_1, 5, projectId);
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_2, 5, projectId);
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_3, 5, projectId);
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_4, 5, projectId);
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_5, 5, projectId);
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_6, 5, projectId);
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_7, 5, projectId);
                InsertArea(The_Wheel_Of_Life.Properties.Resources.Example_Area_8, 5, projectId);
            }
        }
        /// <summary>
        /// Deletes the project row first, then every collection, area and point whose project
        /// column matches, as four separate statements.
        /// </summary>
        public void DeleteProject(int projectId)
        { // remove everything which has ONLY (project_id) value
            string query = StringCipher.DecryptString("delete from ") + StringCipher.DecryptString("sample_project") + StringCipher.DecryptString(" where ") + StringCipher.DecryptString("id='") + projectId.ToString() + "'";
            CurrentApp.Database.ExecuteNonQuery(query);
            query = StringCipher.DecryptString("delete from ") + StringCipher.DecryptString("sample_collection") + StringCipher.DecryptString(" where ") + StringCipher.DecryptString("prj_id='") + projectId.ToString() + "'";
            CurrentApp.Database.ExecuteNonQuery(query);
            query = StringCipher.DecryptString("delete from ") + StringCipher.DecryptString("sample_area") + StringCipher.DecryptString(" where ") + StringCipher.DecryptString("prj_id='") + projectId.ToString() + "'";
            CurrentApp.Database.ExecuteNonQuery(query);
            query = StringCipher.DecryptString("delete from ") + StringCipher.DecryptString("sample_point") + StringCipher.DecryptString(" where ") + StringCipher.DecryptString("prj_id='") + projectId.ToString() + "'";
            CurrentApp.Database.ExecuteNonQuery(query);
        }
        /// <summary>
        /// The key goes into the statement as a column name without escaping, so it has to name a
        /// real column of the project table; only the value is escaped and quoted.
        /// </summary>
        public void UpdateProjectField(int projectId, string value, string key)
        {
            string query = StringCipher.DecryptString("update sample_project set ") + key + "='" + EscapeSql(value) + StringCipher.DecryptString("' where id='") + projectId.ToString() + "'";
            CurrentApp.Database.ExecuteNonQuery(query);
        }

        // ************************************************
        //          COLLECTION QUERIES (to db file)
        // ************************************************

        public void DeleteCollection(int collectionId)
        { // remove everything which has ONLY (collection_id) value
            // Removes the collection and every point filed under it; areas belong to the project
            // rather than the collection, so they are left in place.
            string query = StringCipher.DecryptString("delete from ") + StringCipher.DecryptString("sample_collection") + StringCipher.DecryptString(" where ") + StringCipher.DecryptString("id='") + collectionId.ToString() + "'";
            CurrentApp.Database.ExecuteNonQuery(query);
            query = StringCipher.DecryptString("delete from ") + StringCipher.DecryptString("sample_point") + StringCipher.DecryptString(" where ") + StringCipher.DecryptString("clc_id='") + collectionId.ToString() + "'";
            CurrentApp.Database.ExecuteNonQuery(query);
        }
        /// <summary>
        /// Works like UpdateProjectField: key is inserted as a column name, while value is escaped
        /// and quoted.
        /// </summary>
        public void UpdateCollectionField(int collectionId, string value, string key)
        {
            string query = StringCipher.DecryptString("update sample_collection set ") + key + StringCipher.DecryptString("='") + EscapeSql(value) + StringCipher.DecryptString("' where id='") + collectionId.ToString() + "'";
            CurrentApp.Database.ExecuteNonQuery(query);
        }

        // ************************************************
        //             AREA QUERIES (to db file)
        // ************************************************
        public void ComputeAreaScores(ObservableCollection<Rating> areas, ObservableCollection<Checkpoint> points, int collectionId)
        {
            // For each area, counts the points that belong to both that area and the given
            // collection and stores the active share in Progress. It only changes the in-memory
            // objects and writes nothing to the database. Example: 4 matching points with 3 active
            // give 3 * 100 / 4 = 75.
            for (int i = 0; i < areas.Count; i++)
            {
                Rating area = areas[i];
                int total = 0; int activated = 0;
                for (int f = 0; f < points.Count; f++)
                {
                    Checkpoint point = points[f];
                    if (point.AreaId == area.Id && point.CollectionId == collectionId)
                    // if the point belongs to this area and to the given topic
                    {
                        total++; // if this Area has such it increase 
                        if (point.IsActive) activated++; // if point is switched on
                    }
                }
                float percentage;
                // -100 marks an area with no points in this collection, so it can be told apart
                // from a real 0% where points exist but none are active.
                if (total == 0) percentage = -100; // -100 can be compareble wiht areas which are with celebrate_null
                else percentage = (activated * 100.0f) / total;
                area.Progress = percentage;
            }
        }
        /// <summary>
        /// Applies the same rule as ComputeAreaScores across all areas at once: 10 points in the
        /// collection with 4 active give 40, and no points give -100.
        /// </summary>
        public float ComputeScore(ObservableCollection<Checkpoint> points, int collectionId)
        {
            int total = 0; int activated = 0;
            for (int i = 0; i < points.Count; i++)
            {
                Checkpoint point = points[i];
                if (point.CollectionId == collectionId)
                {
                    total++; // if this Area has such it increase 
                    if (point.IsActive) activated++; // if point is switched on
                }
            }
            float percentage;
            if (total == 0) percentage = -100; // -100 can be compareble wiht areas which are with celebrate_null
            else percentage = (activated * 100.0f) / total;
            return percentage;
        }
        
        /// <summary>
        /// Removes the area and every point attached to it in any collection; collections
        /// themselves are untouched.
        /// </summary>
        public void DeleteArea(int areaId)
        { // remove everything which has ONLY (area_id) value when this area remove
            string query = StringCipher.DecryptString("delete from ") + StringCipher.DecryptString("sample_area") + StringCipher.DecryptString(" where ") + StringCipher.DecryptString("id='") + areaId.ToString() + "'";
            CurrentApp.Database.ExecuteNonQuery(query);
            query = StringCipher.DecryptString("delete from ") + StringCipher.DecryptString("sample_point") + StringCipher.DecryptString(" where ") + StringCipher.DecryptString("area_id='") + areaId.ToString() + "'";
            CurrentApp.Database.ExecuteNonQuery(query);
        }
        /// <summary>
        /// key is inserted as a column name; value is escaped and quoted.
        /// </summary>
        public void UpdateAreaField(int areaId, string value, string key)
        {
            string query = StringCipher.DecryptString("update sample_area set ") + key + StringCipher.DecryptString("='") + EscapeSql(value) + StringCipher.DecryptString("' where id='") + areaId.ToString() + StringCipher.DecryptString("'");
            CurrentApp.Database.ExecuteNonQuery(query);
        }

        // ************************************************
        //            POINT QUERIES (to db file)
        // ************************************************

        public void InsertPoint(string name, int priority, int projectId, int collectionId, int areaId, bool isActive)
        {
            // POSITION is not in the column list, so new points get whatever the database puts
            // there by default. isActive is stored as 1 or 0 to match the check in LoadPoints.
            string query = StringCipher.DecryptString("insert into ")
                + StringCipher.DecryptString("sample_point") + "("
                + StringCipher.DecryptString("PRJ_ID") + StringCipher.DecryptString(", ")
                + StringCipher.DecryptString("CLC_ID") + StringCipher.DecryptString(", ")
                + StringCipher.DecryptString("AREA_ID") + StringCipher.DecryptString(", ")
                + StringCipher.DecryptString("NAME") + StringCipher.DecryptString(", ")
                + StringCipher.DecryptString("STATUS") + StringCipher.DecryptString(", ")
                + StringCipher.DecryptString("PRIORITY")
                + ")" + StringCipher.DecryptString(" values ") + "("
                + "'" + projectId.ToString() + StringCipher.DecryptString("', '")
                + collectionId.ToString() + StringCipher.DecryptString("', '")
                + areaId.ToString() + StringCipher.DecryptString("', '")
                + EscapeSql(name) + StringCipher.DecryptString("', '")
                + (isActive ? "1" : "0") + StringCipher.DecryptString("', '") + priority.ToString()
                + "')";

            CurrentApp.Database.ExecuteNonQuery(query);
        }
        /// <summary>
        /// Deletes the single point row only; its area and collection stay.
        /// </summary>
        public void DeletePoint(int pointId)
        { // remove default point with its ID
            string query = StringCipher.DecryptString("delete from ") + StringCipher.DecryptString("sample_point") + StringCipher.DecryptString(" where ") + StringCipher.DecryptString("id='") + pointId.ToString() + "'";
            CurrentApp.Database.ExecuteNonQuery(query);
        }
        /// <summary>
        /// key names the column to set and is not escaped, while value is escaped. For example,
        /// passing STATUS with "1" marks the point active as LoadPoints reads it.
        /// </summary>
        public void UpdatePointField(int pointId, string value, string key)
        {
            string query = StringCipher.DecryptString("update sample_point set ") + key + StringCipher.DecryptString("='") + EscapeSql(value) + StringCipher.DecryptString("' where id='") + pointId.ToString() + "'";
            CurrentApp.Database.ExecuteNonQuery(query);
        }
        // END of Queryes
        // ***************************************************
    }
}
