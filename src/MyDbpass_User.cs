/*
 * Keeps the player's save data in a SQLite file inside a fixed subfolder of the user's Documents
 * folder, and mirrors several of its tables in public fields. ConnectDB creates and seeds the file
 * with CreateNewUserDB when it is missing. Otherwise ConnectDB opens the file, loads materials,
 * money, gear, the crafting list and stuff into the fields unless ScenceID is 0 or 1, and then
 * tries to add the horse_auto column. Game code edits those fields and also uses the generic
 * helpers, which read and write rows by ID straight away. CloseDB, run on quit, saves the fields
 * back by emptying each mirrored table and reinserting its rows, so for ScenceID values other than
 * 0 and 1 the in-memory copies replace whatever the helpers wrote to those tables.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Mono.Data.Sqlite;
using System.IO;
using System;

public class MyDbpass_User : MonoBehaviour {

	/// <summary>
	/// ScenceID picks the load/save mode. 0 neither loads nor saves the mirrored tables. 1 skips
	/// loading at connect but reloads and rewrites them at close. Any other value loads them at
	/// connect and writes them at close.
	/// </summary>
	public int ScenceID=0;
	public string DBnameUser;
	DbAccess db;

	//materials table
	public int[] Material = new int[1002];

	//Storages table
	public List<List<string>> Storage = new List<List<string>>();

	//Temps table
	public List<string>[] Temp = new List<string>[50];

	//on_use table
	public List<string>[] Onuse = new List<string>[300];

	//Crafting table
	public List<string>[] CraftList = new List<string>[11];

	//money
	public int money;

	/// <summary>
	/// Mirrors the stuff table, one list per ID (IDs 0–59), holding every column after the ID. Null
	/// slots are skipped when saving.
	/// </summary>
	public List<string>[] Stuff = new List<string>[60];

	public void ConnectDB()
	{
		// A new file is created and left open by CreateNewUserDB, but nothing is loaded, so the
		// fields keep their initial empty values.
		if(!File.Exists(getFilePath()+DBnameUser)){
			CreateNewUserDB();
		}else{
			db = new DbAccess(getPath()+DBnameUser);
			if(ScenceID ==0 || ScenceID ==1){
				//test mod 或是 系統模式，都不讀取
			}else{
				ReadMaterial ();
				ReadMoney ();
				ReadStorage ();
				ReadCraftingList ();
				ReadStuff ();
			}
			// Any exception while adding horse_auto is swallowed so connecting goes on.
			// CreateNewUserDB already puts that column in shop_item.
			try{
				AddNewIntColumn("shop_item","horse_auto");
			}catch{
			}
		}
	}

	/// <summary>
	/// Returns the column from the last row whose ID matches, or 0 when none does. The default ID 0
	/// is the single user_data row.
	/// </summary>
	public int ReadInt(string TableName, string ColumeName,int IDnumber = 0)
	{
		int value = 0;

		SqliteDataReader reader = db.SelectWhere (TableName,new string[]{ColumeName}, new string[]{"ID"},new string[]{"="}, new string[]{IDnumber.ToString()}); 
		while(reader.Read())
		{
			value = reader.GetInt32 (0);
		}
		return value;
	}

	/// <summary>
	/// Reverse lookup: every ID whose ColumeName equals value, in the order the reader returns
	/// them.
	/// </summary>
	public List<int> ReadID(string TableName, string ColumeName,int value = 0)
	{
		List<int> Values = new List<int>();

		SqliteDataReader reader = db.SelectWhere (TableName,new string[]{"ID"}, new string[]{ColumeName},new string[]{"="}, new string[]{value.ToString()}); 
		while(reader.Read())
		{
			Values.Add(reader.GetInt32 (0));
		}
		return Values;
	}

	/// <summary>
	/// Like ReadID, but returns ReadColumeName instead of the ID, read as an integer.
	/// </summary>
	public List<int> ReadOtherColume(string TableName,string ReadColumeName,string ColumeName,int value)
	{
		List<int> Values = new List<int>();

		SqliteDataReader reader = db.SelectWhere (TableName,new string[]{ReadColumeName}, new string[]{ColumeName},new string[]{"="}, new string[]{value.ToString()}); 
		while(reader.Read())
		{
			Values.Add(reader.GetInt32 (0));
		}
		return Values;
	}

	public List<int> ReadIDBiggerThan(string TableName, string ColumeName,int value)
	{
		List<int> Values = new List<int>();

		// IDs whose column is strictly greater than value.
		SqliteDataReader reader = db.SelectWhere (TableName,new string[]{"ID"}, new string[]{ColumeName},new string[]{">"}, new string[]{value.ToString()}); 
		while(reader.Read())
		{
			Values.Add(reader.GetInt32 (0));
		}
		return Values;
	}

	public List<int> ReadIDBetween(string TableName, string ColumeName,int value1,int value2)
	{
		List<int> Values = new List<int>();

		// Sends two conditions on the same column, greater than value1 and less than value2, with
		// the values in matching order.
		SqliteDataReader reader = db.SelectWhere (TableName,new string[]{"ID"}, new string[]{ColumeName,ColumeName},new string[]{">","<"}, new string[]{value1.ToString(),value2.ToString()}); 
		while(reader.Read())
		{
			Values.Add(reader.GetInt32 (0));
		}
		return Values;
	}

	/// <summary>
	/// Updates one column of the row keyed by ID; Input is passed as its text form.
	/// </summary>
	public void WriteInt(string TableName,string ColumeName,int IDnumber,int Input)
	{
		db.UpdateInto(TableName,new string[]{ColumeName},new string[]{Input.ToString()},
			"ID",IDnumber.ToString());
	}

	/// <summary>
	/// Sets one column of the row with that ID to NULL; WriteNulls does the same for several
	/// columns at once.
	/// </summary>
	public void WriteNull(string TableName,string ColumeName,int IDnumber)
	{
		db.UpdateIntoNull(TableName,new string[]{ColumeName},
			"ID",IDnumber.ToString());
	}

	public void WriteNulls(string TableName,string[] ColumNames,int IDnumber)
	{
		db.UpdateIntoNull(TableName,ColumNames,
			"ID",IDnumber.ToString());
	}

	public string ReadString(string TableName, string ColumeName,int IDnumber)
	{
		string value = null;

		SqliteDataReader reader = db.SelectWhere (TableName,new string[]{ColumeName}, new string[]{"ID"},new string[]{"="}, new string[]{IDnumber.ToString()}); 
		while(reader.Read())
		{
			// Same fallback as the Sys reader: a non-text value becomes null for NULL, or else its
			// number as text.
			try{
				value = reader.GetString (0);
			}catch{
				value = reader.IsDBNull(0) ? null : reader.GetFloat(0).ToString();
			}
		}
		return value;
	}

	public void WriteString(string TableName,string ColumeName,int IDnumber,string Input)
	{
		db.UpdateInto(TableName,new string[]{ColumeName},new string[]{Input},
			"ID",IDnumber.ToString());
	}
	
	public int CountID(string TableName)
	{
		int value = 0;
		// Counts the ID column of the table.
		SqliteDataReader reader = db.Count(TableName,"ID");
		while(reader.Read())
		{
			value = reader.GetInt32 (0);
		}
		return value;
	}

	public int Count(string TableName, string ColumeName)
	{
		int value = 0;
		SqliteDataReader reader = db.Count(TableName,ColumeName);
		while(reader.Read())
		{
			value = reader.GetInt32 (0);
		}
		return value;
	}

	public int Max(string TableName,string ColumeName)
	{
		int value = 0;
		// Returns 0 when the reader yields no row.
		SqliteDataReader reader = db.Max(TableName, ColumeName);
		while(reader.Read())
		{
			value = reader.GetInt32 (0);
		}
		return value;
	}

	/// <summary>
	/// columes must not exceed the table's field count; ReadStorage passes 11 for gear_storage.
	/// </summary>
	public List<string> ReadLine(string TableName, int IDnumber,int columes)
	{
		List<string> reads = new List<string>();

		SqliteDataReader reader = db.SelectWhere (TableName, new string[]{ "*" }, new string[]{"ID"}, new string[]{"="}, new string[]{IDnumber.ToString()}); 
		while(reader.Read())
		{
			for(int i=0;i<columes;i++)
			{
				reads.Add(reader.GetValue(i).ToString());
			}
		}
		return reads;
	}

	public bool IDExist(string TableName,int ID)
	{
		bool ExistAlready=false;
		// Checks the ID column itself, so this answers whether a row with that ID exists.
		SqliteDataReader count = db.Exist(TableName,"ID","ID",ID);
		while(count.Read())
		{
			if(count.GetInt32(0) == 0)
			{
				ExistAlready = false;
			}else{
				ExistAlready = true;
			}
		}
		return ExistAlready;
	}

	public bool Exist(string TableName, string ColumName,int ID)
	{
		bool ExistAlready=false;
		SqliteDataReader count = db.Exist(TableName,ColumName,"ID",ID);
		while(count.Read())
		{
			if(count.GetInt32(0) == 0)
			{
				ExistAlready = false;
			}else{
				ExistAlready = true;
			}
		}
		return ExistAlready;
	}

	public void DeleteLine(string TableName,int ID)
	{
		//delete single line with ID
		db.Delete (TableName, new string[]{"ID" }, new string[]{ ID.ToString ()});
	}

	/// <summary>
	/// The Write methods build each row with the ID first, then the cached values in column order.
	/// </summary>
	public void InsertInto(string TableName,string[] strings)
	{
		//新增一行
		db.InsertInto(TableName,strings);
	}

	/// <summary>
	/// Creates a row holding only the ID; its other columns are left unset until written.
	/// </summary>
	public void InsertID(string TableName,int ID)
	{
		//新增一行
		db.InsertIntoSpecific(TableName,new string[]{"ID"},new string[]{ID.ToString()});
	}

	/// <summary>
	/// Used by the Write methods to empty a table before refilling it from memory.
	/// </summary>
	public void DeleteAll(string TableName)
	{
		db.DeleteContents(TableName);
	}

	public DataTable ReadTable(string TableName)
	{
		DataTable DataTemp = new DataTable();

		DataTemp.BeginLoadData();
		DataTemp.Load(db.ReadFullTable (TableName));
		DataTemp.EndLoadData ();

		return DataTemp;
	}

	/// <summary>
	/// ColumeNames and Values pair up by position.
	/// </summary>
	public void WriteList(string TableName,string[] ColumeNames,string[] Values,int IDnumber)
	{
		db.UpdateInto(TableName,ColumeNames,Values,
			"ID",IDnumber.ToString());
	}

	public List<string> ReadListOfIDs(string TableName, string ColumeName,int[] IDs)
	{
		List<string> value = new List<string>();

		// Builds one "ID = x" condition per entry of IDs, all selecting ColumeName. The result
		// holds one value per row returned, in reader order, so an ID with no row adds nothing.
		SqliteDataReader reader = db.SelectWhereOR (TableName,Enumerable.Repeat(ColumeName,IDs.Length).ToArray(), 
			Enumerable.Repeat("ID",IDs.Length).ToArray(),Enumerable.Repeat("=",IDs.Length).ToArray(), IDs.Select(x=>x.ToString()).ToArray()); 
		while(reader.Read())
		{
			try{
				value.Add(reader.GetString (0));
			}catch{
				value.Add(reader.IsDBNull(0) ? null : reader.GetFloat(0).ToString());
			}
		}
		return value;
	}

	public void AddNewIntColumn(string TableName,string ColName)
	{
		db.InsertColumn (TableName,ColName,"int");
	}

	public List<string> ReadTableColumnName(string TableName)
	{
		List<string> value = new List<string>();

		// Collects the first field of every row returned by ReadTableName, as text, or else as a
		// float formatted as text.
		SqliteDataReader reader = db.ReadTableName(TableName);
		while(reader.Read())
		{
			try{
				value.Add(reader.GetString (0));
			}catch{
				value.Add(reader.GetFloat (0).ToString());
			}
		}

		return value;
	}


	public void CloseDB()
	{
		if (ScenceID == 0) {
		} else if (ScenceID == 1) {
			// In mode 1 nothing was loaded at connect, so the tables are read first. Without this,
			// WriteMaterial would empty material and insert nothing, since every count would be 0,
			// and WriteMoney would store 0.
			ReadMaterial ();
			ReadMoney ();
			ReadStorage ();
			ReadCraftingList ();
			ReadStuff ();
			WriteMaterial ();
			WriteMoney ();
			WriteStorage ();
			WriteCraftingList ();
			WriteStuff ();
		} else {
			// Saves the fields loaded at connect together with any in-game changes.
			WriteMaterial ();
			WriteMoney ();
			WriteStorage ();
			WriteCraftingList ();
			WriteStuff ();
		}

		try{
			db.CloseSqlConnection ();
		}catch{
			//剛建立檔案會出錯
		}
	}

	void CreateNewUserDB()
	{
		// Opening the connection on the missing path creates the file; every table below is then
		// built in it.
		db = new DbAccess(getPath()+DBnameUser);

		string[] columes;
		string[] types;

		//Adv_ALL
		//名稱,歷史關卡選擇
		columes = new string[23];
		types = new string[23];
		columes[0] = "ID";
		columes[1] = "AdvPlayed";
		// m0–m13 fill indexes 2–15 and e0–e4 fill 16–20, leaving 21 and 22 for b0 and b1, so all
		// 23 slots get a name.
		for (int i = 0; i <= 13; i++) {
			columes [2 + i] = "m" + i.ToString ();
		}
		for (int j = 0; j <= 4; j++) {
			columes [16 + j] = "e" + j.ToString ();
		}
		columes[21] = "b0";
		columes[22] = "b1";
		for (int ii = 0; ii < 23; ii++) {
			types [ii] = "int";
		}
		db.CreateTable ("Advanture", columes, types);

		//能否製作
		db.CreateTable ("CraftAvailable", new string[]{ "ID", "available" },
			new string[]{ "int", "int"});

		//能否製作的物品
		db.CreateTable ("CraftGearCodeAvailable", new string[]{ "ID", "furnace","forge","handwork","magic" },
			new string[]{ "int", "int","int","int","int"});

		//製作方案
		columes = new string[17];
		types = new string[17];
		columes[0] = "ID";
		// column walks 1 to 16 while the first four AF.ItemName entries each take suffixes 0–3,
		// giving names such as ItemName[0]+"0".
		int column=1;
		for(int i=0;i<4;i++){
			for (int j = 0; j < 4; j++) {
				columes[column] = AF.ItemName[i]+ j.ToString ();
				column++;
			}
		}
		for (int ii = 0; ii < 17; ii++) {
			types [ii] = "int";
		}

		db.CreateTable ("CraftingList", columes, types);
		// Seeds rows 0–10 with sixteen zeros each, one row for every CraftList slot.
		for (int i = 0; i <= 10; i++) {
			InsertInto ("CraftingList", new string[]{ i.ToString (), 0.ToString (), 0.ToString (), 0.ToString (), 0.ToString (),0.ToString ()
				, 0.ToString (),0.ToString (), 0.ToString (), 0.ToString (), 0.ToString (),0.ToString ()
				, 0.ToString (),0.ToString (), 0.ToString (), 0.ToString (), 0.ToString () });
		}

		//DecorationUsed
		columes = new string[8+1];
		types = new string[8+1];
		columes [0] = "ID";
		// All 9 types are int; names Decoration0–Decoration7 take indexes 1–8.
		for (int s = 0; s < 9; s++) {
			types [s] = "int";
		}
		for (int i = 0; i < 8; i++) {
			columes [1 + i] = "Decoration" + i.ToString ();
		}

		db.CreateTable ("DecorationUsed", columes, types);

		//EnemyAvailable
		types = new string[5];
		for (int s = 0; s < 5; s++) {
			types [s] = "int";
		}

		db.CreateTable ("EnemyAvailable", new string[]{ "ID", "available","item0","item1","item2" },
			types);

		//gear_onuse
		columes = new string[]{ "ID","gearID","ATKname","MATKname","ATKmin","ATKmax",
			"magic","magic_ATK_min","magic_ATK_max","crafter","price"};
		// gear_onuse and gear_storage share these 11 int columns; gear_temp adds OnUse as a
		// twelfth.
		types = new string[11];
		for (int ii = 0; ii < 11; ii++) {
			types [ii] = "int";
		}
		db.CreateTable ("gear_onuse",columes ,types );
		db.CreateTable ("gear_storage",columes ,types );

		columes = new string[]{ "ID","gearID","ATKname","MATKname","ATKmin","ATKmax",
			"magic","magic_ATK_min","magic_ATK_max","crafter","price","OnUse"};
		types = new string[12];
		for (int ii = 0; ii < 12; ii++) {
			types [ii] = "int";
		}
		db.CreateTable ("gear_temp",columes ,types );

		//material
		db.CreateTable ("material", new string[]{ "ID","number" },
			new string[]{ "int", "int"});

		//Mission
		db.CreateTable ("Mission", new string[]{ "ID","mission" },
			new string[]{ "int", "int"});

		//shop_item
		columes = new string[14];
		// Layout: ID, six ItemName columns at 1–6, five "_user" columns at 7–11, then horse_item
		// and horse_auto at 12 and 13.
		columes [0] = "ID";
		for (int i = 0; i < 6; i++) {
			columes [1 + i] = AF.ItemName [i];
		}
		for(int i=0;i<5;i++){
			columes [7 + i] = AF.ItemName [i]+ "_user";
		}
		columes [12] = "horse_item";
		types = new string[14];
		columes [13] = "horse_auto";

		for (int i = 0; i < 14; i++) {
			types [i] = "int";
		}

		db.CreateTable ("shop_item",columes ,types );

		//stuff
		types = new string[20];
		for (int i = 0; i < 20; i++) {
			types [i] = "int";
		}
		// Name is the only non-int column in stuff.
		types [1] = "character(20)";
		db.CreateTable ("stuff", new string[]{ "ID","Name","HP","HP_EXP","STR","STR_EXP","DEX","DEX_EXP","INT","INT_EXP","VIT","VIT_EXP","LUK","LUK_EXP",
			"skill0","skill1","skill2","skill3","skill4","skillLock"},
			types);

		types = new string[59];
		for (int i = 0; i < 59; i++) {
			types [i] = "int";
		}
		// stuff_enemy and stuff_skill both get ID plus stuff0–stuff57, so 59 columns.
		columes = new string[59];
		columes[0] = "ID";
		for (int i = 0; i < 58; i++) {
			columes [1 + i] = "stuff" + i.ToString ();
		}
		db.CreateTable ("stuff_enemy",columes ,types );
		db.CreateTable ("stuff_skill",columes ,types );

		//user_data
		types = new string[31];
		for (int i = 0; i < 31; i++) {
			types [i] = "int";
		}
		db.CreateTable ("user_data", new string[]{ "ID","PlayerName","tutorial","money","CraftingNumber",
			"DecorationLock","storage","BOSS","Pet","AdvChoice0","AdvChoice1","AdvChoice2","AdvChoice3","AdvChoice4"
			,"AdvChoice5","AdvChoice6","AdvChoice7"
			,"BossSkills0","BossSkills1","BossSkills2","BossSkills3","BossSkills4","BossSkills5",
			"decoration_0","decoration_1","decoration_2","decoration_3",
			"decoration_4","decoration_5","decoration_6","decoration_7"},
			types);
		// Creates the single user_data row with ID 0 that ReadMoney and WriteMoney use, and zeroes
		// the listed fields; the other columns are left unset.
		InsertID ("user_data",0);
		WriteInt ("user_data","tutorial",0,0);
		WriteInt ("user_data","money",0,0);
		WriteInt ("user_data","CraftingNumber",0,0);
		WriteInt ("user_data","DecorationLock",0,0);
		WriteInt ("user_data","storage",0,0);
		for (int i = 0; i <= 7; i++) {
			WriteInt ("user_data", "decoration_"+i.ToString (), 0, 0);
		}
	}

	void ReadMaterial()
	{
		// A fresh zeroed array, so materials missing from the table count as 0. Table IDs must lie
		// in 0–1001.
		Material = new int[1002];

		DataTable temps = ReadTable ("material");
		foreach (DataRow row in temps.Rows)
		{
			Material[int.Parse(row[0].ToString())] =int.Parse(row[1].ToString());
		}
		// Negative counts are clamped to 0. WriteMaterial stores only positive counts, so a count
		// of zero is kept as no row.
		for (int i = 0; i < Material.Length; i++) {
			if (Material [i] <= 0) {
				Material [i] = 0;
			}
		}
		temps.Clear ();
	}

	void ReadMoney()
	{
		money = ReadInt ("user_data", "money",0);
	}

	void ReadStorage()
	{
		//找出storage 庫存的武器
		for (int j = 0; j < CountID ("gear_storage"); j++) {
			// Reads IDs 0 up to the row count minus one in order, which matches how WriteStorage
			// numbers rows by list position. Rows are appended without clearing Storage first.
			List<string> gearRow = ReadLine ("gear_storage", j, 11);
			gearRow.RemoveAt (0);//刪除ID編號 ,變成後面使用武器編號從0起算
			Storage.Add (gearRow);
		}
		DataTable Datas = ReadTable ("gear_onuse");
		foreach (DataRow row in Datas.Rows)
		{
			List<string> array = new List<string>();
			for(int j=1;j<Datas.Columns.Count;j++)
			{
				array.Add(row[j].ToString());
			}
			// Onuse and Temp are indexed by row ID, so the IDs must lie in 0–299 and 0–49
			// respectively.
			Onuse[int.Parse(row[0].ToString())]=array;
		}

		Datas =ReadTable ("gear_temp");
		foreach (DataRow row in Datas.Rows)
		{
			List<string> array = new List<string>();
			for(int j=1;j<Datas.Columns.Count;j++)
			{
				array.Add(row[j].ToString());
			}
			Temp[int.Parse(row[0].ToString())]=array;
		}
	}

	void ReadCraftingList()
	{
		DataTable Datas = ReadTable ("CraftingList");
		foreach (DataRow row in Datas.Rows)
		{
			List<string> array = new List<string>();
			for(int j=1;j<Datas.Columns.Count;j++)
			{
				array.Add(row[j].ToString());
			}
			CraftList[int.Parse(row[0].ToString())]=array;
		}
		// Any slot 0–10 without a row gets sixteen zeros, the same layout CreateNewUserDB seeds.
		for (int i = 0; i <= 10; i++) {
			if (CraftList [i] == null) {
				 CraftList [i]= new List<string> (new string[]{0.ToString (), 0.ToString (), 0.ToString (), 0.ToString (), 0.ToString (),0.ToString ()
					, 0.ToString (), 0.ToString (), 0.ToString (), 0.ToString (), 0.ToString (),0.ToString ()
					, 0.ToString (), 0.ToString (), 0.ToString (), 0.ToString () });
			}
		}
	}

	void ReadStuff()
	{
		DataTable Datas = ReadTable ("stuff");
		foreach(DataRow row in Datas.Rows)
		{
			List<string> array = new List<string>();
			for(int j=1;j<Datas.Columns.Count;j++)
			{
				array.Add(row[j].ToString());
			}
			// Slot chosen by the row ID; IDs must be 0–59.
			Stuff[int.Parse(row[0].ToString())]=array;
		}
	}

	void WriteMaterial()
	{
		DeleteAll ("material");
		// Only positive counts are inserted; for example, Material[7] = 3 becomes the row (7, 3).
		for (int i = 0; i < Material.Length; i++) {
			if (Material [i] >0) {
				InsertInto ("material", new string[]{ i.ToString (), Material [i].ToString () });
			}
		}
	}

	void WriteMoney()
	{
		WriteInt ("user_data", "money",0,money);
	}

	void WriteStorage()
	{
		DeleteAll ("gear_storage");
		// Storage rows are renumbered 0 to Count-1 by list position, so removing an item shifts
		// the IDs of later ones. Onuse and Temp keep their array index as the ID and skip null
		// slots.
		for (int i = 0; i < Storage.Count; i++) {
			string[] temps = new string[Storage[i].Count+1];
			temps[0]=i.ToString();
			for (int j = 0; j < Storage[i].Count; j++) {
				temps[j+1] = Storage [i] [j];
			}
			InsertInto ("gear_storage", temps);
		}
		DeleteAll ("gear_onuse");
		for (int i = 0; i <Onuse.Length; i++) {
			if (Onuse [i] != null) {
				string[] temps = new string[Onuse[i].Count+1];
				temps[0]=i.ToString();
				for (int j = 0; j < Onuse[i].Count; j++) {
					temps[j+1] = Onuse[i] [j];
				}
				InsertInto ("gear_onuse", temps);
			}
		}

		DeleteAll ("gear_temp");
		for (int i = 0; i <Temp.Length; i++) {
			if (Temp [i] != null) {
				string[] temps = new string[Temp[i].Count+1];
				temps[0]=i.ToString();
				for (int j = 0; j < Temp[i].Count; j++) {
					temps[j+1] = Temp[i] [j];
				}
				InsertInto ("gear_temp", temps);
			}
		}
	}

	void WriteCraftingList()
	{
		DeleteAll ("CraftingList");
		for (int i = 0; i <CraftList.Length; i++) {
			if (CraftList [i] != null) {
				string[] temps = new string[CraftList[i].Count+1];
				temps[0]=i.ToString();
				for (int j = 0; j < CraftList[i].Count; j++) {
					temps[j+1] = CraftList[i] [j];
				}
				InsertInto ("CraftingList", temps);
			}
		}
	}

	public void WriteStuff()
	{
		DeleteAll ("stuff");
		// Same rewrite pattern as WriteCraftingList: empty the table, then insert every non-null
		// slot with its index as the ID.
		for (int i = 0; i < Stuff.Length; i++) {
			if (Stuff [i] != null) {
				string[] temps = new string[Stuff[i].Count+1];
				temps[0]=i.ToString();
				for (int j = 0; j < Stuff[i].Count; j++) {
					temps[j+1] = Stuff [i] [j];
				}
				InsertInto ("stuff", temps);
			}
		}
	}

	string getPath()
	{
		// Both path helpers create the folder when it is absent; this one adds the
		// connection-string prefix.
		string tempPath = System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)+"\\SeltaNia\\WeaponShopFantasy\\";
		if(!Directory.Exists(tempPath)){
			Directory.CreateDirectory (tempPath);
		}
		return "data source=" + tempPath;
	}

	string getFilePath()
	{
		string tempPath = System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)+"\\SeltaNia\\WeaponShopFantasy\\";
		if(!Directory.Exists(tempPath)){
			Directory.CreateDirectory (tempPath);
		}
		return tempPath;
	}

	void OnApplicationQuit()
	{
		// Saves the mirrored fields and closes the connection according to ScenceID.
		CloseDB ();
	}
}
