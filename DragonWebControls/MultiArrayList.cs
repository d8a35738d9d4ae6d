/*
 * Uses a DataTable as a keyed multi-column array. The first column is a unique primary key, and
 * rows are found by that key through Rows.Find. The indexers read or write a cell by position, by
 * key and column index, or by key and column name. For serialization the table is written as XML
 * schema plus data through a temporary DataSet, then rebuilt column by column when read back.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace DragonWebControls {
	/// <summary>
	/// MultiArrayList 的摘要说明。
	/// </summary>
	[Serializable()]
	public class MultiArrayList : DataTable, ISerializable {


		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="MultiLength">数组的项目数，至少为1项；</param>
		/// <param name="Name">每项的名称</param>
		public MultiArrayList(int MultiLength,params string[] Name) {
			if (MultiLength<=0) {
				throw(new Exception("非法的数组项目数量，数组的项目数必须大于零。"));
			}
			for (int i=0;i<MultiLength;i++) {
				// Missing, null or empty names fall back to the column index; for example,
				// MultiArrayList(3, "id", "") yields columns id, 1 and 2.
				if (i<Name.Length && Name[i]!=null && Name[i]!=string.Empty) {
					Columns.Add(Name[i]);
				}
				else {
					Columns.Add(i.ToString());
				}
			}
			// The unique constraint on column 0 makes it the primary key, so a duplicate key is
			// rejected and Rows.Find can search by key.
			Constraints.Add("PrimaryKey",Columns[0],true);
		}

		
		#region 索引器
		//是标准的二维数组，忽略Name
		public object this[int RowIndex,int ColumnIndex] {
			get {
				// Rows are reached in DefaultView order, so sorting or filtering the view changes
				// which row an index points to.
				return DefaultView[RowIndex][ColumnIndex];
			}
			set {
				DefaultView[RowIndex][ColumnIndex]=value;
			}
		}
		//根据Key取按名访问，不能保证值类型
		public object this[string Key,int ColumnIndex] {
			get {
				DataRow R=Rows.Find(Key);
				if (R==null) {
					throw(new Exception("Key "+Key+"不存在"));
				}
				return R.ItemArray[ColumnIndex];
			}
			set {
				DataRow R=Rows.Find(Key);
				if (R==null) {
					throw(new Exception("Key "+Key+"不存在"));
				}
				R[ColumnIndex]=value;
			}
		}

		public object this[string Key,string ValueName] {
			get {
				DataRow R=Rows.Find(Key);
				if (R==null) {
					throw(new Exception("Key "+Key+"不存在"));
				}
				return R[ValueName];
			}
			set {
				DataRow R=Rows.Find(Key);
				if (R==null) {
					throw(new Exception("Key "+Key+"不存在"));
				}
				R[ValueName]=value;
			}
		}


		public object this[string Key] {
			get {
				DataRow R=Rows.Find(Key);
				if (R==null) {
					throw(new Exception("Key "+Key+"不存在"));
				}
				// This single-key form always uses column 1, the first value after the key, so it
				// needs at least two columns.
				return R.ItemArray[1];
			}
			set {
				DataRow R=Rows.Find(Key);
				if (R==null) {
					throw(new Exception("Key "+Key+"不存在"));
				}
				R[1]=value;
			}
		}
		#endregion

		#region 属性
		//返回项目数
		public int Count {
			get {
				return Rows.Count;
			}
		}

		public int MultiLength {
			get {
				return Columns.Count;
			}
		}
		#endregion

		#region 方法
		//添加的项目数为使用对象构造时的项目数，否则不能确定类型。
		//类型由第一行的非空值确定，以后各行的值按该类型存入。
		public int Add(params object[] value) {
			for(int i=0;i<value.Length;i++) {
				// Types are set only while the table is empty. For example, a first Add("k", 5)
				// makes column 0 string and column 1 Int32, so a later Add("m", "x") fails to
				// convert "x". Passing more values than there are columns also throws.
				if (Rows.Count==0 && value[i]!=null) {
					Columns[i].DataType=value[i].GetType();
				}
			}
			Rows.Add(value);
			return Rows.Count-1;
		}

		public void Remove(int index) {
			Rows.RemoveAt(index);
		}

		public void Remove(string Key) {
			DataRow R=Rows.Find(Key);
			if (R==null) {
				throw(new Exception("Key "+Key+"不存在"));
			}
			Rows.Remove(R);
		}

		public bool Find(string Key) {
			DataRow R=Rows.Find(Key);
			if (R==null) {
				return false;
			}
			return true;
		}


		#endregion

		#region 序列化
		//从dataset复制
		protected MultiArrayList(SerializationInfo info, StreamingContext context) {
			//	如果序列化包括模式，则序列化模式。
			string strSchema = (string)info.GetValue("XmlSchema", typeof(string));
			string strData = (string)info.GetValue("XmlDiffGram", typeof(string));
			
			if (strSchema != null) {
				// 从序列化信息重新构造 Schema
				DataSet ds = new DataSet("tmpDataSet");
				ds.ReadXmlSchema(new XmlTextReader(new StringReader(strSchema)));
				DataTable dt=ds.Tables[0];
				//复制自身的数组列模式。
				for (int i=0;i<dt.Columns.Count;i++) {
					// Columns are recreated from the schema table's names and types, and the key
					// constraint is then rebuilt the same way the constructor builds it.
					Columns.Add(dt.Columns[i].ColumnName,dt.Columns[i].DataType);
				}
				//创建检索规则

				Constraints.Add("PrimaryKey",Columns[0],true);
				Namespace=dt.Namespace;
				// 如果序列化的 DiffGram 不为 null，则读原始数据，并且将其与改变的数据进行合并
				if (strData != null) {
					//只取自己独立的dataset
					ds.Tables.Remove(ds.Tables[0]);
					// This table is attached to the DataSet only while ReadXml fills it, and then
					// detached so it stays standalone.
					ds.Tables.Add(this);
					ds.ReadXml(new XmlTextReader(new StringReader(strData)));
					ds.Tables.Remove(this);
				}
				
			}
		}


		//本身不是数据集，必须实现ISerializable来自定义序列化；
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
			bool removedataset=false;
			// GetXmlSchema and GetXml are DataSet methods, so a table with no DataSet is lent to a
			// temporary one and removed again afterwards.
			if (DataSet==null) {
				DataSet tmp=new DataSet("tmpDataSet");
				tmp.Tables.Add(this);
				removedataset=true;
			}

			info.AddValue("XmlSchema",DataSet.GetXmlSchema());
			info.AddValue("XmlDiffGram",DataSet.GetXml());

			if (removedataset) {
				DataSet.Tables.Remove(this);
			}

		}
		#endregion
	}
}
