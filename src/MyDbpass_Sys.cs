/*
 * Wraps a SQLite database file in the StreamingAssets folder, reached through DbAccess. ConnectDB
 * opens the file named by DBnameSys and at once copies the whole "gear" table into the Gear array.
 * The other public methods query the open connection directly: one value, one row, an existence
 * flag, a count or a full table, each looked up by the ID column. ConnectDB must run before any of
 * them, because db stays null until then. The connection is closed when the application quits.
 */
using UnityEngine;
using System;
using System.Data;
using System.Collections.Generic;
using Mono.Data.Sqlite;

public class MyDbpass_Sys : MonoBehaviour {

	public string DBnameSys;
	DbAccess db;

	/// <summary>
	/// One list per gear ID, with 1130 slots. Table IDs must lie in 0–1129 or ReadGears throws.
	/// Slots with no matching row stay null.
	/// </summary>
	public List<string>[] Gear=new List<string>[1130];

	public void ConnectDB()
	{
		db = new DbAccess(getPath()+DBnameSys);
		ReadGears();
	}

	public void ReadGears()
	{
		DataTable data = ReadTable("gear");
		foreach (DataRow row in data.Rows)
		{
			List<string> array = new List<string>();
			// Column 0 is the ID used as the array index, so each cached list starts at the second
			// column; a row (5, "a", "b") becomes Gear[5] = ["a", "b"].
			for(int j=1;j<data.Columns.Count;j++)
			{
				array.Add(row[j].ToString());
			}
			Gear[int.Parse(row[0].ToString())]=array;
		}

	}

	public int ReadInt(string TableName, string ColumeName,int IDnumber)
	{
		int value=0;

		using SqliteDataReader reader = db.SelectWhere (TableName,new string[]{ColumeName}, new string[]{"ID"},new string[]{"="}, new string[]{IDnumber.ToString()}); 
		// When several rows match, the last one read wins; when none match, the initial 0 is
		// returned.
		while(reader.Read())
		{
			value = reader.GetInt32 (0);
		}
		return value;
	}

	public string ReadString(string TableName, string ColumeName,int IDnumber)
	{
		string value =null;

		using SqliteDataReader reader = db.SelectWhere (TableName,new string[]{ColumeName}, new string[]{"ID"},new string[]{"="}, new string[]{IDnumber.ToString()}); 
		while(reader.Read())
		{
			// When the column holds no text, GetString throws, and the fallback returns null for a
			// database NULL or the number formatted as text.
			try{
				value = reader.GetString (0);
			}catch{
				value = reader.IsDBNull(0) ? null : reader.GetFloat(0).ToString();
			}
		}
		return value;
	}

	public List<string> ReadLine(string TableName, int IDnumber,int columes = -1)
	{
		List<string> reads = new List<string>();

		using SqliteDataReader reader = db.SelectWhere (TableName, new string[]{ "*" }, new string[]{"ID"}, new string[]{"="}, new string[]{IDnumber.ToString()}); 
		while(reader.Read())
		{
			// Reads only the first "columes" fields of each matching row (all of them when left out);
			// asking for more than the table has throws.
			for(int i=0;i<(columes < 0 ? reader.FieldCount : columes);i++)
			{
				reads.Add(reader.GetValue(i).ToString());
			}
		}
		return reads;
	}

	public bool Exist(string TableName, string ColumName,int ID)
	{
		bool ExistAlready=false;
		using SqliteDataReader count = db.Exist(TableName,ColumName,"ID",ID);
		while(count.Read())
		{
			// The first column of each result row is read as an integer; any nonzero value gives
			// true, and no rows at all leaves false.
			if(count.GetInt32(0) == 0)
			{
				ExistAlready = false;
			}else{
				ExistAlready = true;
			}
		}
		return ExistAlready;
	}

	public int Count(string TableName, string ColumeName)
	{
		int value=0;
		using SqliteDataReader count = db.Count(TableName,ColumeName);
		while(count.Read())
		{
			value = count.GetInt32(0);
			// Logs every count read to the Unity console.
			Debug.Log(value);
		}
		return value;
	}

	public DataTable ReadTable(string TableName)
	{
		DataTable DataTemp = new DataTable();

		// BeginLoadData and EndLoadData bracket Load so the DataTable suspends notifications,
		// index upkeep and constraints while the rows are copied in.
		DataTemp.BeginLoadData();
		DataTemp.Load(db.ReadFullTable (TableName));
		DataTemp.EndLoadData ();

		return DataTemp;
	}

	public void CloseDB()
	{
		db.CloseSqlConnection ();
	}

	private string getPath()
	{
		// The "data source=" prefix turns the folder path into a connection string, and ConnectDB
		// appends the file name.
		return "data source="+Application.dataPath + "/StreamingAssets/";
	}

	void OnApplicationQuit()
	{
		CloseDB ();
	}
}
