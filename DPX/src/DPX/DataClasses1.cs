/*
 * Maps four SQL Server tables of the database named by the attribute onto plain classes for LINQ
 * to SQL. The context hands out a Table<T> per entity type for querying, inserting and deleting,
 * and each entity property reads and writes its backing field named in Storage. The entities raise
 * no change notifications, so LINQ to SQL keeps an original copy of each tracked row and detects
 * edits by comparing against it at SubmitChanges. No associations are declared, so a poukazvyk
 * links to its poukaz only through a manual join on idPoukazu.
 */
namespace DPX
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="eindikace")]
	public class DataClasses1DataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Static and shared by every context built with the short constructors, so the attribute
		/// metadata is read once per type rather than once per context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    public DataClasses1DataContext(string connection) : 
    		base(connection, mappingSource)
    {
    }

  
    public DataClasses1DataContext(System.Data.IDbConnection connection) : 
    		base(connection, mappingSource)
    {
    }

    /// <summary>
    /// The parameter hides the static field, so a caller-supplied mapping source replaces the
    /// attribute mapping for this instance only.
    /// </summary>
    public DataClasses1DataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
    		base(connection, mappingSource)
    {
    }
    
    public DataClasses1DataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
    		base(connection, mappingSource)
    {
    }
		
		/// <summary>
		/// Each access calls GetTable, which returns the context's table object for the type;
		/// queries built on it are not run until enumerated.
		/// </summary>
		public System.Data.Linq.Table<cisvyk> cisvyks
		{
			get
			{
				return this.GetTable<cisvyk>();
			}
		}
		
		public System.Data.Linq.Table<poukazvyk> poukazvyks
		{
			get
			{
				return this.GetTable<poukazvyk>();
			}
		}
		public System.Data.Linq.Table<agentura> agenturas
		{
			get
			{
				return this.GetTable<agentura>();
			}
		}
		
		public System.Data.Linq.Table<poukaz> poukazs
		{
			get
			{
				return this.GetTable<poukaz>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.poukazvyk")]
	public class poukazvyk
	{

		private System.Guid _idVety;
		
		private System.Nullable<System.Guid> _idPoukazu;
		
		private int _porcislo;

		private string _vkod;
		
		private string _nazev;
		
		private string _frekvence;
		
		private string _poznamka;
		
    public poukazvyk()
    {
    }

		/// <summary>
		/// The key has no IsDbGenerated flag, so the caller must assign a Guid before inserting;
		/// the context uses this key for identity tracking and for updates and deletes.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idVety", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid idVety
		{
			get
			{
				return this._idVety;
			}
      set
      {
  				// Assigning an equal value leaves the field untouched; with no notification
  				// events, this check only skips a redundant store.
  				if ((this._idVety != value))
  				{
  						this._idVety = value;
  				}
      }
    }
		
		/// <summary>
		/// Nullable, so an item row may exist without any referral.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPoukazu", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idPoukazu
		{
			get
			{
				return this._idPoukazu;
			}
      set
      {
  				if ((this._idPoukazu != value))
  				{
  						this._idPoukazu = value;
  				}
      }
    }
		/// <summary>
		/// An int not null column; an item created without setting it is inserted with 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_porcislo", DbType="Int NOT NULL")]
		public int porcislo
		{
			get
			{
				return this._porcislo;
			}
      set
      {
  				if ((this._porcislo != value))
  				{
  						this._porcislo = value;
  				}
      }
    }
		
		/// <summary>
		/// A Char(5) column is fixed length, so shorter codes come back padded with trailing spaces
		/// to five characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vkod", DbType="Char(5) NOT NULL", CanBeNull=false)]
		public string vkod
		{
			get
			{
				return this._vkod;
			}
      set
      {
  				if ((this._vkod != value))
  				{
  						this._vkod = value;
  				}
      }
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nazev", DbType="NVarChar(60)")]
		public string nazev
		{
			get
			{
				return this._nazev;
			}
      set
      {
  				if ((this._nazev != value))
  				{
  						this._nazev = value;
  				}
      }
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_frekvence", DbType="NVarChar(40)")]
		public string frekvence
		{
			get
			{
				return this._frekvence;
			}
      set
      {
  				if ((this._frekvence != value))
  				{
  						this._frekvence = value;
  				}
      }
    }
		
		/// <summary>
		/// NText values cannot be compared in a SQL WHERE clause, so this column is left out of the
		/// optimistic concurrency check on update and delete.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_poznamka", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string poznamka
		{
			get
			{
				return this._poznamka;
			}
      set
      {
  				if ((this._poznamka != value))
  				{
  						this._poznamka = value;
  				}
      }
    }
		/// <summary>
		/// Backing field for datumy, which is handled like poznamka: NText and never included in
		/// the conflict check.
		/// </summary>
		private string _datumy;

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_datumy", DbType = "NText", UpdateCheck = UpdateCheck.Never)]
		public string datumy
		{
			get
			{
				return this._datumy;
			}
      set
      {
  				if ((this._datumy != value))
  				{
  						this._datumy = value;
  				}
      }
    }
	}

	/// <summary>
	/// One row of the procedure catalogue, whose code and name a referral item copies.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.cisvyk")]
	public class cisvyk
	{

		private string _vkod;

		private string _nazev;
		
    public cisvyk()
    {
    }

		/// <summary>
		/// Same Char(5) type as poukazvyk.vkod, so codes written with equal padding match when the
		/// two tables are joined.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vkod", DbType="Char(5) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string vkod
		{
			get
			{
				return this._vkod;
			}
      set
      {
  				if ((this._vkod != value))
  				{
  						this._vkod = value;
  				}
      }
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nazev", DbType="NVarChar(60)")]
		public string nazev
		{
			get
			{
				return this._nazev;
			}
      set
      {
  				if ((this._nazev != value))
  				{
  						this._nazev = value;
  				}
      }
    }
	}

	/// <summary>
	/// One referral; its items point to it by idPoukazu.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.poukaz")]
	public class poukaz
	{

		private System.Guid _idPoukazu;
		
    public poukaz()
    {
    }

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPoukazu", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid idPoukazu
		{
			get
			{
				return this._idPoukazu;
			}
      set
      {
  				if ((this._idPoukazu != value))
  				{
  						this._idPoukazu = value;
  				}
      }
    }
	}

	/// <summary>
	/// One agency row.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.agentura")]
	public class agentura
	{

		private System.Guid _idAgentury;

		private string _nazev;
		
    public agentura()
    {
    }

		/// <summary>
		/// Primary key with no IsDbGenerated flag, so it must be set before insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idAgentury", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid idAgentury
		{
			get
			{
				return this._idAgentury;
			}
      set
      {
  				if ((this._idAgentury != value))
  				{
  						this._idAgentury = value;
  				}
      }
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nazev", DbType="NVarChar(60)")]
		public string nazev
		{
			get
			{
				return this._nazev;
			}
      set
      {
  				if ((this._nazev != value))
  				{
  						this._nazev = value;
  				}
      }
    }
	}
}
