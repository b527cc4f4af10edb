/*
 * Builds the column-definition text used when creating tables. SqlFieldDefinitonString composes
 * the name, the type, an optional length and the nullability into SqlSentence. The two subclasses
 * edit that text after the base constructor has built it.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using ClassLibraryBase;

namespace ClassLibraryGenericDataBase
{
	public class	SqlIdentityFieldDefinitionString:	SqlFieldDefinitonString
	{
		public int	Seed { get; private set; }
		public int	Increment { get; private set; }
		
		public SqlIdentityFieldDefinitionString(string FieldName, int Seed = 1, int Increment = 1):
			base(FieldName, System.Data.SqlDbType.BigInt, 0, false)
		{
			this.Seed = Seed;
			this.Increment = Increment;
			
			// Puts the identity clause in front of NOT NULL, so with the defaults "[Id] [BigInt]
			// NOT NULL" becomes "[Id] [BigInt] IDENTITY(1" then CtrlString.COMMA then "1) NOT
			// NULL".
			SqlSentence = SqlSentence.Replace("NOT NULL", "IDENTITY(" + Seed.ToString() + CtrlString.COMMA + Increment.ToString() + ") NOT NULL");
		}
	} // End of SqlIdentityFieldDefinitionString
	
	public class	SqlAutoIncrementFieldDefinitionString:	SqlFieldDefinitonString
	{
		public SqlAutoIncrementFieldDefinitionString(string FieldName):
			base(FieldName, System.Data.SqlDbType.Int, 0, false)
		{
			// Appended after the nullability, giving e.g. "[Id] [Int] NOT NULL AUTO_INCREMENT".
			this.SqlSentence += " AUTO_INCREMENT";
		}
	} // End of SqlAutoIncrementFieldDefinitionString
	
	public class	SqlFieldDefinitonString
	{
		public string 			FieldName { get; private set; }
		public SqlDbType		FieldType { get; private set; }
		public int				FieldLength{ get; private set; }
		public bool				NullAble{ get; private set; }
		
		public string		SqlSentence { get; protected set; }
		public override string ToString()	{	return this.SqlSentence;	}
		
		/// <summary>
		/// Field Definition For SQL Create Program
		/// </summary>
		/// <param name="FieldName"></param>
		/// <param name="FieldType"></param>
		/// <param name="FieldLength"></param>
		public SqlFieldDefinitonString(string FieldName, SqlDbType FieldType, int FieldLength = 0, bool NullAble = true)
		{
			this.FieldName = FieldName;
			this.FieldType = 	FieldType;
			this.FieldLength = 	FieldLength;
			this.NullAble = NullAble;
			
			this.SqlSentence = @"[" + this.FieldName + "]";
			// String and binary types without a positive length default to 256, e.g. ("Name",
			// NVarChar, 0) gives "[Name] [NVarChar](256)". Other types get a length only when one
			// is given, so ("N", Int) gives "[N] [Int]".
			switch(FieldType)
			{
				case System.Data.SqlDbType.Char:
				case System.Data.SqlDbType.NChar:
				case System.Data.SqlDbType.NVarChar:
				case System.Data.SqlDbType.VarBinary:
				case System.Data.SqlDbType.VarChar:
					if (this.FieldLength > 0 )
						this.SqlSentence += @" [" + this.FieldType.ToString() + @"](" + this.FieldLength.ToString() + @") ";
					else
						this.SqlSentence += @" [" + this.FieldType.ToString() +@"](256)";
					break;
					
				default:
					if (this.FieldLength > 0 )
						this.SqlSentence += @" [" + this.FieldType.ToString() + @"](" + this.FieldLength.ToString() + @") ";
					else
						this.SqlSentence += @" [" + this.FieldType.ToString() +@"]";
					break;
			} // End Switch
			// NULL
			if (this.NullAble)
				this.SqlSentence += @" NULL";
			else
				this.SqlSentence += @" NOT NULL";
				
		} // End of Construtor
	} // End of SqlFieldDefinitionString
}
