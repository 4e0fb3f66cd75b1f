/*
 * Manages rows of the PNWKTBM table, keyed by PN_WKT_CODE, for one user panel: keyed search,
 * stepwise navigation, default filling, validation, insert, update and delete. Initialize copies
 * the instance's ZZLiveBlock, Trans and ZZLOGON_ID into the helper objects and needs to run before
 * the other methods, since every lookup goes through Trans and the permission helpers. AddNew and
 * Update check a document right and then run Verify, which confirms PN_T_CODE and PN_NET_CODE
 * against PNTCDTM and PNNCDTM and records failures in the entity's Exceptions list. The query
 * fields objRetrieveEntity, objCondition and objEntityContainer, and _DataPermission.TABLE_NAME,
 * are shared and overwritten by each lookup, so calls on one instance are not independent.
 */
namespace Ixlelin.UserPanel
{
	using System;
	using Ixlelin.Framework.Util;
	using Ixlelin.Framework;
	using Ixlelin.Framework.Business;
	using Dot.StreamObject;
	using System.Collections.Generic;
	using Ixlelin.Entity;
    /// <summary>
    /// Trans, ZZLiveBlock and ZZLOGON_ID are read from the instance rather than passed in, so they
    /// must be set before Initialize copies them into the helpers.
    /// </summary>
    public class UID02214AM : BLogic
    {
		/// <summary>
		/// Tag passed to every ZZTrace.Debug call in this class.
		/// </summary>
		private const string ZFILE_NAME = "UID02214AM";
		private const string IXLELIN_EDITION = "MIN";

		/// <summary>
		/// Shared query state: each lookup replaces these, so after a nested call such as Verify
		/// they hold that call's last query, not the caller's.
		/// </summary>
		private CriteriaRetrieve objRetrieveEntity;
		private List<EntityObject> objEntityContainer;
	    	private Condition objCondition;

		/// <summary>
		/// Gets its UID_CODE in the constructor and its connection fields in Initialize; Default
		/// asks it for each field's value.
		/// </summary>
		private ZZDefault objDefault = new ZZDefault();
		/// <summary>
		/// Carries a mutable TABLE_NAME that each lookup sets just before handing its condition
		/// over, so the table name has to be set before AccessCondition, UpdateCondition or
		/// DeleteCondition is called.
		/// </summary>
		private ZZDataPermission _DataPermission = new ZZDataPermission();
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		private ZZSetting _Setting = new ZZSetting();
		private XConvert _Convert = new XConvert();

		public UID02214AM()
		{
			// The same document code is used in every access-right check below.
			objDefault.UID_CODE ="UID02214A";
		}


        /// <summary>
        /// Gives Trans to all five helpers; ZZLOGON_ID goes only to the default, data-permission
        /// and setting helpers, and ZZLiveBlock to all but the setting helper.
        /// </summary>
        public void Initialize()
        {
        	objDefault.ZZLiveBlock = this.ZZLiveBlock;
			objDefault.Trans = this.Trans;
			objDefault.ZZLOGON_ID = this.ZZLOGON_ID;
    		_Convert.ZZLiveBlock = this.ZZLiveBlock;
			_Convert.Trans = this.Trans;
			_DataPermission.ZZLiveBlock = this.ZZLiveBlock;
			_DataPermission.Trans = this.Trans;
			_DataPermission.TABLE_NAME ="PNWKTBM";
			_DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;
			// Runs with TABLE_NAME on the main table PNWKTBM; AddNew repeats this call after
			// resetting TABLE_NAME, because Verify switches it to the lookup tables.
			_DataPermission.DataAccessRight();
			_DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
			_DocsPermission.Trans = this.Trans;
			_Setting.ZZLOGON_ID = this.ZZLOGON_ID;
			_Setting.Trans = this.Trans;
        }


  		/// <summary>
  		/// Validates the two foreign codes on one entity and returns it with any errors added to
  		/// Exceptions; it never stops early, so every failing code gets its own entry.
  		/// </summary>
  		public UID02214AE Verify(UID02214AE _Entity)
        {
		// Trims the key in place, so the trimmed value is what AddNew and Update later search for
		// and store.
		_Entity.PN_WKT_CODE = _Entity.PN_WKT_CODE.Trim();
		// This pair check comes first because a match can replace PN_NET_CODE, and the PN_NET_CODE
		// check below then uses that value; an empty PN_T_CODE skips it without error.
		if (!Util.IsNullOrEmpty(_Entity.PN_T_CODE))
		{
			objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNTCDTMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			// Both codes must match one row: with PN_T_CODE "A" and PN_NET_CODE "B", only a
			// PNTCDTM row holding both "A" and "B" counts.
			objCondition.Equals("PN_NET_CODE" , _Entity.PN_NET_CODE);
			objCondition.Equals("PN_T_CODE" , _Entity.PN_T_CODE);
			_DataPermission.TABLE_NAME ="PNTCDTM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			if (objEntityContainer.Count == 0)
			{
				// A missing row and a row whose Verified flag is false give the same DataNotFd
				// error on PN_T_CODE, with the entered code as detail.
				_Entity.Exceptions.Add(new LogisticException("PN_T_CODE", "DataNotFd", _Entity.PN_T_CODE));
			}
			else
			{
				Ixlelin.Entity.PNTCDTMEntity _PNTCDTMEntity = (Ixlelin.Entity.PNTCDTMEntity) objEntityContainer[0];
				if (_PNTCDTMEntity.Verified == true)
				{
					// On a verified match the caller's codes are replaced by the stored ones.
					_Entity.PN_NET_CODE = _PNTCDTMEntity.PN_NET_CODE;
					_Entity.PN_T_CODE = _PNTCDTMEntity.PN_T_CODE;
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("PN_T_CODE", "DataNotFd", _Entity.PN_T_CODE));
				}
			}
		}
		// Runs even when the PN_T_CODE check failed, so one call can report errors on both fields;
		// an empty PN_NET_CODE is not an error here.
		if (!Util.IsNullOrEmpty(_Entity.PN_NET_CODE))
		{
			objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNNCDTMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("PN_NET_CODE" , _Entity.PN_NET_CODE);
			_DataPermission.TABLE_NAME ="PNNCDTM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			if (objEntityContainer.Count == 0)
			{
				_Entity.Exceptions.Add(new LogisticException("PN_NET_CODE", "DataNotFd", _Entity.PN_NET_CODE));
			}
			else
			{
				Ixlelin.Entity.PNNCDTMEntity _PNNCDTMEntity = (Ixlelin.Entity.PNNCDTMEntity) objEntityContainer[0];
				if (_PNNCDTMEntity.Verified == true)
				{
					_Entity.PN_NET_CODE = _PNNCDTMEntity.PN_NET_CODE;
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("PN_NET_CODE", "DataNotFd", _Entity.PN_NET_CODE));
				}
			}
		}
		return _Entity;
        }

		/// <summary>
		/// Verifies each entity in turn into a new list; an empty input gives an empty list, and an
		/// error on one item does not stop the loop.
		/// </summary>
		public List<UID02214AE> Verify(List<UID02214AE> _Entitys)
        {
			List <UID02214AE> _ReturnEntitys = new List <UID02214AE>();
		foreach (UID02214AE _Entity in _Entitys)
		{
			_ReturnEntitys.Add(Verify(_Entity));
		}
		return _ReturnEntitys;
        }

		/// <summary>
		/// Fills each field through objDefault.getDefault, which receives the field name and the
		/// current value, then looks up display names for the codes without reporting any failure.
		/// </summary>
		public UID02214AE Default(UID02214AE _Entity)
        {
		_Entity.PN_T_NAME01 = objDefault.getDefault("PN_T_NAME01", _Entity.PN_T_NAME01 );
		_Entity.PN_T_CODE = objDefault.getDefault("PN_T_CODE", _Entity.PN_T_CODE );
		_Entity.PN_NET_CODE = objDefault.getDefault("PN_NET_CODE", _Entity.PN_NET_CODE );
		_Entity.PN_NET_NAME01 = objDefault.getDefault("PN_NET_NAME01", _Entity.PN_NET_NAME01 );
		_Entity.PN_WKT_CODE = objDefault.getDefault("PN_WKT_CODE", _Entity.PN_WKT_CODE );
		_Entity.PN_WKT_CONTEXT = objDefault.getDefault("PN_WKT_CONTEXT", _Entity.PN_WKT_CONTEXT );
		_Entity.PN_WKT_RMKS = objDefault.getDefault("PN_WKT_RMKS", _Entity.PN_WKT_RMKS );
		_Entity.PN_ENABLED_DATE = objDefault.getDefault("PN_ENABLED_DATE", _Entity.PN_ENABLED_DATE );
		_Entity.PN_WKT_STATUS = objDefault.getDefault("PN_WKT_STATUS", _Entity.PN_WKT_STATUS );
		ZZTrace.Debug(ZFILE_NAME, "_Entity.PN_T_CODE=" + _Entity.PN_T_CODE);
		// Same pair lookup as in Verify, but a missing or unverified row leaves the fields
		// untouched; a match also fills PN_T_NAME01.
		if ( !Util.IsNullOrEmpty(_Entity.PN_T_CODE))
		{
			objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNTCDTMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("PN_NET_CODE" , _Entity.PN_NET_CODE);
			objCondition.Equals("PN_T_CODE" , _Entity.PN_T_CODE);
			_DataPermission.TABLE_NAME ="PNTCDTM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME, "PNTCDTM"+objEntityContainer.Count);
			if ( objEntityContainer.Count > 0)
			{
				Ixlelin.Entity.PNTCDTMEntity _PNTCDTMEntity = (Ixlelin.Entity.PNTCDTMEntity) objEntityContainer[0];
				if (_PNTCDTMEntity.Verified == true)
				{
					_Entity.PN_NET_CODE = _PNTCDTMEntity.PN_NET_CODE;
					_Entity.PN_T_CODE = _PNTCDTMEntity.PN_T_CODE;
					_Entity.PN_T_NAME01 = _PNTCDTMEntity.PN_T_NAME01;
				}
				else
				{
				}
			}
			else
			{
			}
		}
		ZZTrace.Debug(ZFILE_NAME, "_Entity.PN_NET_CODE=" + _Entity.PN_NET_CODE);
		// Uses PN_NET_CODE as possibly replaced by the step above, and on a verified match fills
		// PN_NET_NAME01.
		if ( !Util.IsNullOrEmpty(_Entity.PN_NET_CODE))
		{
			objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNNCDTMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("PN_NET_CODE" , _Entity.PN_NET_CODE);
			_DataPermission.TABLE_NAME ="PNNCDTM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME, "PNNCDTM"+objEntityContainer.Count);
			if ( objEntityContainer.Count > 0)
			{
				Ixlelin.Entity.PNNCDTMEntity _PNNCDTMEntity = (Ixlelin.Entity.PNNCDTMEntity) objEntityContainer[0];
				if (_PNNCDTMEntity.Verified == true)
				{
					_Entity.PN_NET_CODE = _PNNCDTMEntity.PN_NET_CODE;
					_Entity.PN_NET_NAME01 = _PNNCDTMEntity.PN_NET_NAME01;
				}
				else
				{
				}
			}
			else
			{
			}
		}
		return _Entity;
        }

		/// <summary>
		/// Applies Default to each entity in order into a new list; an empty input gives an empty
		/// list.
		/// </summary>
		public List<UID02214AE> Default(List<UID02214AE> _Entitys)
        {
			List <UID02214AE> _ReturnEntitys = new List <UID02214AE>();
		foreach (UID02214AE _Entity in _Entitys)
		{
			_ReturnEntitys.Add(Default(_Entity));
		}
		return _ReturnEntitys;
        }

		/// <summary>
		/// Runs the stored query QID02214A with up to three caller filters and returns the rows in
		/// the entity's Wxf, each with an encoded key string.
		/// </summary>
		public UID02214AE Search(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02214AE _Entity)
        {

	// Needs the ACCESS right on the document; without it the entity comes back at once with a
	// NotAccessRight exception and no query runs.
	if(!_DocsPermission.AccessRight("UID02214A", ZZLOGON_ID, "ACCESS"))
	{
		_Entity.Exceptions.Add(new	LogisticException("UID02214A", "NotAccessRight", ""));
		return _Entity;
	}
	ZZSQLStatement oZZSQLStatement = new ZZSQLStatement();
	oZZSQLStatement.Trans = this.Trans;
	oZZSQLStatement.UID_CODE = "UID02214A";
	oZZSQLStatement.ZZLiveBlock = this.ZZLiveBlock;
	// Asks for one row more than the page size, so Top 20 gives a limit of 21; the row reader
	// below gets the same limit.
	oZZSQLStatement.Restrict = objEventArgs.Top + 1;
	oZZSQLStatement.Process("QID02214A");
	ZZQLite oZZQLite = oZZSQLStatement.oZZQLite;
	// Adds up to three filters, each a pair read from Data keys T1/V1, T2/V2 and T3/V3, all with
	// an empty first argument.
	oZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
	oZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
	oZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
	// Make runs after all filters are added and before SQLStatement is read into the reader.
	oZZQLite.Make();
	QueryRows qrs = new QueryRows(Trans);
	qrs.CommandText = oZZQLite.SQLStatement;
	qrs.Top = objEventArgs.Top + 1;
	qrs.Open();
	Wxf wxf = new Wxf();
	wxf.XDeclareStart();
	// Declares one output column per attribute mapping, in the same order used to read row values
	// below.
	foreach(AttributeMapping at in oZZQLite.AttributeMappings)
	{
		wxf.XDeclare(at);
	}
	wxf.XDeclareFinal();
	ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
	objZZCOLUMN.Trans = this.Trans;
	string pk;
	// Copies each row into a new wxf record until the reader reaches the end; on an empty result
	// AddNew is never called.
	while(!qrs.EOF)
	{
		pk = "";
		wxf.AddNew();
		int count = 0;
		foreach(AttributeMapping at in oZZQLite.AttributeMappings)
		{
			// Reads by position, so the query's column order must match the order of
			// AttributeMappings.
			object myObj = qrs[count];
			wxf[at.Name] = myObj;
			// Loads metadata for this table and column into objZZCOLUMN; its PK_COLUMN_BIT then
			// decides whether the value joins the key string.
			objZZCOLUMN.getDefault(at.TableName, at.ColumnName);
			if (objZZCOLUMN.PK_COLUMN_BIT == true)
			{
				if (pk != "")
				{
					pk = pk + "|";
				}
				// Each key column adds the Base64Encoder result of "COLUMN=value", joined by "|":
				// key columns CODE=7 and NET=X give the encoding of "CODE=7", a bar, then the
				// encoding of "NET=X". A null value concatenates as empty text, giving "CODE=".
				pk = pk + ZZGeneral.Base64Encoder(at.ColumnName + "=" + myObj);
			}
			count++;
		}
		// Stores the combined key on the current record before Update commits it to wxf.
		wxf.PK_DATA = pk;
		wxf.Update();
		qrs.MoveNext();
	}
	// The reader is closed before wxf is attached to the entity and returned.
	qrs.Close();
	_Entity.Wxf = wxf;
        return _Entity;
        }

		/// <summary>
		/// Loads one PNWKTBM row into the entity according to the navigation action in UDEF_CODE,
		/// then fills the code names and marks it Verified.
		/// </summary>
		public UID02214AE Retrieves(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02214AE _Entity)
        {

	if(!_DocsPermission.AccessRight("UID02214A", ZZLOGON_ID, "ACCESS"))
	{
		_Entity.Exceptions.Add(new	LogisticException("UID02214A", "NotAccessRight", ""));
		return _Entity;
	}
	List <UID02214AE> _Entitys = new List <UID02214AE>();
	// This local hides the objRetrieveEntity field, so every later assignment in this method,
	// including the name lookups, goes to the local.
	CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNWKTBMEntity));
	objRetrieveEntity.Top = objEventArgs.Top;
	objCondition = objRetrieveEntity.NewCondition();
	// Reads the ZZOrderByAsc setting with "YES" as its second argument; its result flips every
	// ordering and comparison below.
	bool _OrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
	switch (objEventArgs.UDEF_CODE) 
	{
		case "FIRST":objRetrieveEntity.OrderBy("PN_WKT_CODE", _OrderByAsc);
		break;
		// LAST sorts in reverse so that the first row returned is the last one in normal order.
		case "LAST":objRetrieveEntity.OrderBy("PN_WKT_CODE", !_OrderByAsc);
		break;
		case "NEXT":
		// NEXT compares against P_DATA when it is not empty, otherwise against the current
		// PN_WKT_CODE; a null P_DATA is not equal to "" and takes the P_DATA branch.
		if (_Entity.P_DATA == "")
		{
			if ( _OrderByAsc == true)
			{
				// With codes A, B, C ascending and current B, NEXT asks for codes above B in
				// ascending order and gets C first.
				objCondition.GreaterThan("PN_WKT_CODE", _Entity.PN_WKT_CODE);
			}
			else
			{
				objCondition.LessThan("PN_WKT_CODE", _Entity.PN_WKT_CODE);
			}
		}
		else
		{
			if ( _OrderByAsc == true)
			{
				objCondition.GreaterThan("PN_WKT_CODE", _Entity.P_DATA);
			}
			else
			{
				objCondition.LessThan("PN_WKT_CODE", _Entity.P_DATA);
			}
		}
		objRetrieveEntity.OrderBy("PN_WKT_CODE", _OrderByAsc);
		break;
		// PREV uses the opposite comparison and the reversed order so the nearest earlier code
		// comes first: from B among A, B, C ascending it asks for codes below B sorted descending
		// and gets A.
		case "PREV":
		if ( _OrderByAsc == true)
		{
			objCondition.LessThan("PN_WKT_CODE", _Entity.PN_WKT_CODE);
		}
		else
		{
			objCondition.GreaterThan("PN_WKT_CODE", _Entity.PN_WKT_CODE);
		}
		objRetrieveEntity.OrderBy("PN_WKT_CODE", !_OrderByAsc);
		break;
		// CANCEL applies no filter and only orders the rows.
		case "CANCEL":objRetrieveEntity.OrderBy("PN_WKT_CODE", _OrderByAsc);
		break;		
		case "LOOKUP":
		ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"] );
		ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"] );
		string lsColumn = objEventArgs.Data["LOOKUP_COLUMN_NAME"]; 
		string lsData = objEventArgs.Data["LOOKUP_DATA"];
		// Appending ";" before splitting always leaves a final empty entry, so "A;B" becomes "A",
		// "B" and "", and each of the three reaches Expression with the same LOOKUP_DATA.
		lsColumn = lsColumn + ";";
		string [] lsColumns = lsColumn.Split(';');
		for(int ii=0;ii<lsColumns.Length;ii++)
		{
			// When Data holds more than one entry, each column gets its own nested condition
			// created from objCondition; otherwise the expressions go onto objCondition directly.
			if (objEventArgs.Data.Count > 1)
			{
				Condition objConditionIn = objCondition.NewCondition();
				objConditionIn.Expression(lsColumns[ii],lsData);
			}
			else
			{
				objCondition.Expression(lsColumns[ii],lsData);
			}
		}
		objRetrieveEntity.OrderBy("PN_WKT_CODE", _OrderByAsc);
		break;
		// ACTIVETAB and the default case filter on the exact key when it is not empty, and
		// otherwise return rows in key order from the start.
		case "ACTIVETAB":
		if(_Entity.PN_WKT_CODE != ""){
			objCondition.Equals("PN_WKT_CODE" , _Entity.PN_WKT_CODE);
		}
		objRetrieveEntity.OrderBy("PN_WKT_CODE", _OrderByAsc);
		break;
		default:
		if(_Entity.PN_WKT_CODE != ""){
			objCondition.Equals("PN_WKT_CODE" , _Entity.PN_WKT_CODE);
		}
		objRetrieveEntity.OrderBy("PN_WKT_CODE", _OrderByAsc);
		break;
	}

	// Passes the condition with whatever TABLE_NAME the helper holds at this point, since this
	// method does not set it before the call.
	_DataPermission.AccessCondition(objCondition);
	// Returns at most Top rows, but only the first is copied into the entity below.
	List<Ixlelin.Entity.PNWKTBMEntity> _PNWKTBMEntitys = Trans.RetrieveEntitys<Ixlelin.Entity.PNWKTBMEntity>(objRetrieveEntity);
	ZZTrace.Debug(ZFILE_NAME, "...123456...["+ _PNWKTBMEntitys.Count);
	// Empty results are mapped by action: NEXT gives DataEOF, PREV DataBOF, FIRST or LAST
	// DataBlank, each returning at once; LOOKUP and ACTIVETAB leave the entity as it is; CANCEL
	// marks it Verified; any other action changes nothing.
	if(_PNWKTBMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
	{
		_Entity.Exceptions.Add(new	LogisticException("PN_WKT_CODE", "DataEOF", "DataEOF"));
		return _Entity;
	}
	else if(_PNWKTBMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
	{
		_Entity.Exceptions.Add(new	LogisticException("PN_WKT_CODE", "DataBOF", "DataBOF"));
		return _Entity;
	}
	else if(_PNWKTBMEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
	{
		_Entity.Exceptions.Add(new	LogisticException("PN_WKT_CODE", "DataBlank", "DataBlank"));
		return _Entity;
	}
	else if(_PNWKTBMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
	{
	}
	else if(_PNWKTBMEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
	{
	}
	else if(_PNWKTBMEntitys.Count == 0)
	{
		if(objEventArgs.UDEF_CODE == "CANCEL")
		{
			_Entity.DATA_STATUS_CODE = "Verified";
		}
	}
	else
	{
		Ixlelin.Entity.PNWKTBMEntity objPNWKTBMEntity = _PNWKTBMEntitys[0];
		// Sets the static IXLELIN_DEBUG_LOG flag on ZZTrace to true whenever a row is found; being
		// set on the type, it is not limited to this instance.
		ZZTrace.IXLELIN_DEBUG_LOG = true;
		_Entity.PN_T_CODE = objPNWKTBMEntity.PN_T_CODE; 
		_Entity.PN_NET_CODE = objPNWKTBMEntity.PN_NET_CODE; 
		_Entity.PN_WCZ_CODE = objPNWKTBMEntity.PN_WCZ_CODE; 
		_Entity.PN_WKT_CODE = objPNWKTBMEntity.PN_WKT_CODE; 
		_Entity.PN_WKT_CONTEXT = objPNWKTBMEntity.PN_WKT_CONTEXT; 
		_Entity.PN_WKT_RMKS = objPNWKTBMEntity.PN_WKT_RMKS; 
		_Entity.PN_ENABLED_DATE = objPNWKTBMEntity.PN_ENABLED_DATE; 
		_Entity.PN_WKT_STATUS = objPNWKTBMEntity.PN_WKT_STATUS; 
		// Audit timestamps are turned into strings by _Convert; users and security codes are
		// copied as stored.
		_Entity.UZADD_DATE =  _Convert.ToDateTimeString(objPNWKTBMEntity.ZADD_DATE);
		_Entity.UZADD_USER = objPNWKTBMEntity.ZADD_USER;
		_Entity.UZCHG_DATE =  _Convert.ToDateTimeString(objPNWKTBMEntity.ZCHG_DATE);
		_Entity.UZCHG_USER = objPNWKTBMEntity.ZCHG_USER;
		_Entity.USECURITY_CODE1 = objPNWKTBMEntity.ZSECURITY_CODE1;
		_Entity.USECURITY_CODE2 = objPNWKTBMEntity.ZSECURITY_CODE2;
		_Entity.USECURITY_CODE3 = objPNWKTBMEntity.ZSECURITY_CODE3;
		_Entity.USECURITY_CODE4 = objPNWKTBMEntity.ZSECURITY_CODE4;
		_Entity.USECURITY_CODE5 = objPNWKTBMEntity.ZSECURITY_CODE5;
		_Entity.USECURITY_CODE6 = objPNWKTBMEntity.ZSECURITY_CODE6;
		ZZTrace.Debug(ZFILE_NAME, "_Entity.PN_T_CODE=" + _Entity.PN_T_CODE);
		// Fills the code names from the lookup tables as Default does, silently skipping rows that
		// are missing or unverified.
		if ( !Util.IsNullOrEmpty(_Entity.PN_T_CODE))
		{
			objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNTCDTMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("PN_NET_CODE" , _Entity.PN_NET_CODE);
			objCondition.Equals("PN_T_CODE" , _Entity.PN_T_CODE);
			_DataPermission.TABLE_NAME ="PNTCDTM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME, "PNTCDTM"+objEntityContainer.Count);
			if ( objEntityContainer.Count > 0)
			{
				Ixlelin.Entity.PNTCDTMEntity _PNTCDTMEntity = (Ixlelin.Entity.PNTCDTMEntity) objEntityContainer[0];
				if (_PNTCDTMEntity.Verified == true)
				{
					_Entity.PN_NET_CODE = _PNTCDTMEntity.PN_NET_CODE;
					_Entity.PN_T_CODE = _PNTCDTMEntity.PN_T_CODE;
					_Entity.PN_T_NAME01 = _PNTCDTMEntity.PN_T_NAME01;
				}
				else
				{
				}
			}
			else
			{
			}
		}
		ZZTrace.Debug(ZFILE_NAME, "_Entity.PN_NET_CODE=" + _Entity.PN_NET_CODE);
		if ( !Util.IsNullOrEmpty(_Entity.PN_NET_CODE))
		{
			objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNNCDTMEntity));
			objRetrieveEntity.Top = 1;
			objCondition = objRetrieveEntity.NewCondition();
			objCondition.Equals("PN_NET_CODE" , _Entity.PN_NET_CODE);
			_DataPermission.TABLE_NAME ="PNNCDTM";
			_DataPermission.AccessCondition(objCondition);
			objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
			ZZTrace.Debug(ZFILE_NAME, "PNNCDTM"+objEntityContainer.Count);
			if ( objEntityContainer.Count > 0)
			{
				Ixlelin.Entity.PNNCDTMEntity _PNNCDTMEntity = (Ixlelin.Entity.PNNCDTMEntity) objEntityContainer[0];
				if (_PNNCDTMEntity.Verified == true)
				{
					_Entity.PN_NET_CODE = _PNNCDTMEntity.PN_NET_CODE;
					_Entity.PN_NET_NAME01 = _PNNCDTMEntity.PN_NET_NAME01;
				}
				else
				{
				}
			}
			else
			{
			}
		}
		// Verified is set only when a row was found, after the name lookups.
		_Entity.DATA_STATUS_CODE = "Verified";
	}
        return _Entity;
        }
		/// <summary>
		/// Inserts a new PNWKTBM row from the entity after the ADDNEW right, Verify and a
		/// duplicate-key check all pass.
		/// </summary>
		public UID02214AE AddNew(UID02214AE _Entity)
        {
	if(!_DocsPermission.AccessRight("UID02214A", ZZLOGON_ID, "ADDNEW"))
	{
		_Entity.Exceptions.Add(new	LogisticException("UID02214A", "NotAddnewRight", ""));
		return _Entity;
	}

	 //addnew
	_Entity.ATVT_CODE = "ADDNEW";
	// Any exception, whether from Verify or already on the entity, stops the insert before the
	// duplicate check.
	_Entity = Verify(_Entity);
	if (_Entity.Exceptions.Count > 0)
	{
		return _Entity;
	}

	Ixlelin.Entity.PNWKTBMEntity _PNWKTBMEntity = new Ixlelin.Entity.PNWKTBMEntity();
	ZZHDKeyLib _ZZHDKeyLib = new ZZHDKeyLib();
	_ZZHDKeyLib.Trans = this.Trans;

	// Loads by primary key into the new entity; a Verified result means the code already exists,
	// which gives DataExist.
	_PNWKTBMEntity.PN_WKT_CODE = _Entity.PN_WKT_CODE; // bPK
	Trans.RetrieveEntity(_PNWKTBMEntity);
	if (_PNWKTBMEntity.Verified == true)
	{
		_Entity.Exceptions.Add(new LogisticException("PN_WKT_CODE", "DataExist", _Entity.PN_WKT_CODE));
		return _Entity;
	}




	// Only add-time audit fields are set; ZCHG_DATE and ZCHG_USER keep whatever the new entity
	// holds, and those values are copied back to the caller.
	_PNWKTBMEntity.ZADD_DATE = System.DateTime.Now;
	_PNWKTBMEntity.ZADD_USER = this.ZZLOGON_ID;
	// TABLE_NAME has to be reset here because Verify left it on a lookup table; DataAccessRight
	// then runs before ACCESS_AUTH is read for the six security codes and the right.
	_DataPermission.TABLE_NAME ="PNWKTBM";
	_DataPermission.DataAccessRight();
	_PNWKTBMEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
        				_PNWKTBMEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
        				_PNWKTBMEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
        				_PNWKTBMEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
        				_PNWKTBMEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
        				_PNWKTBMEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
	_PNWKTBMEntity.ZSECURITY_RIGHT  =  _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
	_Entity.UZADD_DATE =  _Convert.ToDateTimeString(_PNWKTBMEntity.ZADD_DATE);
	_Entity.UZADD_USER = _PNWKTBMEntity.ZADD_USER;
	_Entity.UZCHG_DATE =  _Convert.ToDateTimeString(_PNWKTBMEntity.ZCHG_DATE);
	_Entity.UZCHG_USER = _PNWKTBMEntity.ZCHG_USER;
	_Entity.USECURITY_CODE1 = _PNWKTBMEntity.ZSECURITY_CODE1;
	_Entity.USECURITY_CODE2 = _PNWKTBMEntity.ZSECURITY_CODE2;
	_Entity.USECURITY_CODE3 = _PNWKTBMEntity.ZSECURITY_CODE3;
	_Entity.USECURITY_CODE4 = _PNWKTBMEntity.ZSECURITY_CODE4;
	_Entity.USECURITY_CODE5 = _PNWKTBMEntity.ZSECURITY_CODE5;
	_Entity.USECURITY_CODE6 = _PNWKTBMEntity.ZSECURITY_CODE6;
				// Business fields are copied after the audit and security fields; PN_WKT_CODE was
				// already set for the duplicate check and is written again.
				_PNWKTBMEntity.PN_T_CODE = _Entity.PN_T_CODE;
				_PNWKTBMEntity.PN_NET_CODE = _Entity.PN_NET_CODE;
				_PNWKTBMEntity.PN_WCZ_CODE = _Entity.PN_WCZ_CODE;
				_PNWKTBMEntity.PN_WKT_CODE = _Entity.PN_WKT_CODE;
				_PNWKTBMEntity.PN_WKT_CONTEXT = _Entity.PN_WKT_CONTEXT;
				_PNWKTBMEntity.PN_WKT_RMKS = _Entity.PN_WKT_RMKS;
				_PNWKTBMEntity.PN_ENABLED_DATE = _Entity.PN_ENABLED_DATE;
				_PNWKTBMEntity.PN_WKT_STATUS = _Entity.PN_WKT_STATUS;
	// Saves the new row; the lookups that follow only fill display names on the returned entity.
	Trans.SaveChanges(_PNWKTBMEntity);




	ZZTrace.Debug(ZFILE_NAME, "_Entity.PN_T_CODE=" + _Entity.PN_T_CODE);
	if ( !Util.IsNullOrEmpty(_Entity.PN_T_CODE))
	{
		objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNTCDTMEntity));
		objRetrieveEntity.Top = 1;
		objCondition = objRetrieveEntity.NewCondition();
		objCondition.Equals("PN_NET_CODE" , _Entity.PN_NET_CODE);
		objCondition.Equals("PN_T_CODE" , _Entity.PN_T_CODE);
		_DataPermission.TABLE_NAME ="PNTCDTM";
		_DataPermission.AccessCondition(objCondition);
		objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
		ZZTrace.Debug(ZFILE_NAME, "PNTCDTM"+objEntityContainer.Count);
		if ( objEntityContainer.Count > 0)
		{
			Ixlelin.Entity.PNTCDTMEntity _PNTCDTMEntity = (Ixlelin.Entity.PNTCDTMEntity) objEntityContainer[0];
			if (_PNTCDTMEntity.Verified == true)
			{
				_Entity.PN_NET_CODE = _PNTCDTMEntity.PN_NET_CODE;
				_Entity.PN_T_CODE = _PNTCDTMEntity.PN_T_CODE;
				_Entity.PN_T_NAME01 = _PNTCDTMEntity.PN_T_NAME01;
			}
			else
			{
			}
		}
		else
		{
		}
	}
	ZZTrace.Debug(ZFILE_NAME, "_Entity.PN_NET_CODE=" + _Entity.PN_NET_CODE);
	if ( !Util.IsNullOrEmpty(_Entity.PN_NET_CODE))
	{
		objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNNCDTMEntity));
		objRetrieveEntity.Top = 1;
		objCondition = objRetrieveEntity.NewCondition();
		objCondition.Equals("PN_NET_CODE" , _Entity.PN_NET_CODE);
		_DataPermission.TABLE_NAME ="PNNCDTM";
		_DataPermission.AccessCondition(objCondition);
		objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
		ZZTrace.Debug(ZFILE_NAME, "PNNCDTM"+objEntityContainer.Count);
		if ( objEntityContainer.Count > 0)
		{
			Ixlelin.Entity.PNNCDTMEntity _PNNCDTMEntity = (Ixlelin.Entity.PNNCDTMEntity) objEntityContainer[0];
			if (_PNNCDTMEntity.Verified == true)
			{
				_Entity.PN_NET_CODE = _PNNCDTMEntity.PN_NET_CODE;
				_Entity.PN_NET_NAME01 = _PNNCDTMEntity.PN_NET_NAME01;
			}
			else
			{
			}
		}
		else
		{
		}
	}


	_Entity.DATA_STATUS_CODE = "Verified";
	return _Entity;
        }

		/// <summary>
		/// Changes an existing PNWKTBM row found by key, after the UPDATE right and Verify pass,
		/// and returns the entity with refreshed names and audit fields.
		/// </summary>
		public UID02214AE Update(UID02214AE _Entity)
        {
	if(!_DocsPermission.AccessRight("UID02214A", ZZLOGON_ID, "UPDATE"))
	{
		_Entity.Exceptions.Add(new	LogisticException("UID02214A", "NotUpdateRight", ""));
		return _Entity;
	}

	 //update
	_Entity.ATVT_CODE = "UPDATE";
	// An empty key is recorded but Verify still runs; the exception then makes the method return
	// before any query on PNWKTBM.
	if (_Entity.PN_WKT_CODE == "")
	{
		_Entity.Exceptions.Add(new	LogisticException("PN_WKT_CODE", "DataMiss", ""));
	}
	_Entity = Verify(_Entity);
	if (_Entity.Exceptions.Count > 0)
	{
		return _Entity;
	}


	// objCondition is handed to UpdateCondition with TABLE_NAME set to PNWKTBM before the
	// single-entity read.
	objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNWKTBMEntity));
	objCondition = objRetrieveEntity.NewCondition();
	objCondition.Equals("PN_WKT_CODE" , _Entity.PN_WKT_CODE);
	_DataPermission.TABLE_NAME ="PNWKTBM";
	_DataPermission.UpdateCondition(objCondition);
	EntityObject objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
	// A null result and an unverified result both give DataNotFd with empty detail text.
	if(objEntityObject != null)
	{
		Ixlelin.Entity.PNWKTBMEntity _PNWKTBMEntity =	(Ixlelin.Entity.PNWKTBMEntity)	objEntityObject	;
		if (_PNWKTBMEntity.Verified == true)
		{

				// Only change-audit fields are stamped; add-time audit fields and security codes
				// keep their stored values and are copied back to the caller after the save.
				_PNWKTBMEntity.ZCHG_DATE = System.DateTime.Now;
				_PNWKTBMEntity.ZCHG_USER = this.ZZLOGON_ID;
				_PNWKTBMEntity.PN_T_CODE = _Entity.PN_T_CODE;
				_PNWKTBMEntity.PN_NET_CODE = _Entity.PN_NET_CODE;
				_PNWKTBMEntity.PN_WCZ_CODE = _Entity.PN_WCZ_CODE;
				_PNWKTBMEntity.PN_WKT_CODE = _Entity.PN_WKT_CODE;
				_PNWKTBMEntity.PN_WKT_CONTEXT = _Entity.PN_WKT_CONTEXT;
				_PNWKTBMEntity.PN_WKT_RMKS = _Entity.PN_WKT_RMKS;
				_PNWKTBMEntity.PN_ENABLED_DATE = _Entity.PN_ENABLED_DATE;
				_PNWKTBMEntity.PN_WKT_STATUS = _Entity.PN_WKT_STATUS;
			// Saving comes before the name lookups, so those lookups only change the returned
			// entity, not the stored row.
			Trans.SaveChanges(_PNWKTBMEntity);

			ZZTrace.Debug(ZFILE_NAME, "_Entity.PN_T_CODE=" + _Entity.PN_T_CODE);
			if ( !Util.IsNullOrEmpty(_Entity.PN_T_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNTCDTMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("PN_NET_CODE" , _Entity.PN_NET_CODE);
				objCondition.Equals("PN_T_CODE" , _Entity.PN_T_CODE);
				_DataPermission.TABLE_NAME ="PNTCDTM";
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				ZZTrace.Debug(ZFILE_NAME, "PNTCDTM"+objEntityContainer.Count);
				if ( objEntityContainer.Count > 0)
				{
					Ixlelin.Entity.PNTCDTMEntity _PNTCDTMEntity = (Ixlelin.Entity.PNTCDTMEntity) objEntityContainer[0];
					if (_PNTCDTMEntity.Verified == true)
					{
						_Entity.PN_NET_CODE = _PNTCDTMEntity.PN_NET_CODE;
						_Entity.PN_T_CODE = _PNTCDTMEntity.PN_T_CODE;
						_Entity.PN_T_NAME01 = _PNTCDTMEntity.PN_T_NAME01;
					}
					else
					{
					}
				}
				else
				{
				}
			}
			ZZTrace.Debug(ZFILE_NAME, "_Entity.PN_NET_CODE=" + _Entity.PN_NET_CODE);
			if ( !Util.IsNullOrEmpty(_Entity.PN_NET_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNNCDTMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();
				objCondition.Equals("PN_NET_CODE" , _Entity.PN_NET_CODE);
				_DataPermission.TABLE_NAME ="PNNCDTM";
				_DataPermission.AccessCondition(objCondition);
				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				ZZTrace.Debug(ZFILE_NAME, "PNNCDTM"+objEntityContainer.Count);
				if ( objEntityContainer.Count > 0)
				{
					Ixlelin.Entity.PNNCDTMEntity _PNNCDTMEntity = (Ixlelin.Entity.PNNCDTMEntity) objEntityContainer[0];
					if (_PNNCDTMEntity.Verified == true)
					{
						_Entity.PN_NET_CODE = _PNNCDTMEntity.PN_NET_CODE;
						_Entity.PN_NET_NAME01 = _PNNCDTMEntity.PN_NET_NAME01;
					}
					else
					{
					}
				}
				else
				{
				}
			}
			_Entity.UZADD_DATE =  _Convert.ToDateTimeString(_PNWKTBMEntity.ZADD_DATE);
			_Entity.UZADD_USER = _PNWKTBMEntity.ZADD_USER;
			_Entity.UZCHG_DATE =  _Convert.ToDateTimeString(_PNWKTBMEntity.ZCHG_DATE);
			_Entity.UZCHG_USER = _PNWKTBMEntity.ZCHG_USER;
			_Entity.USECURITY_CODE1 = _PNWKTBMEntity.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2 = _PNWKTBMEntity.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3 = _PNWKTBMEntity.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4 = _PNWKTBMEntity.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5 = _PNWKTBMEntity.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6 = _PNWKTBMEntity.ZSECURITY_CODE6;

			_Entity.DATA_STATUS_CODE = "Verified";
		}
		else
		{
			_Entity.Exceptions.Add(new	LogisticException("PN_WKT_CODE", "DataNotFd", ""));
		}
	}
	else
	{
		_Entity.Exceptions.Add(new	LogisticException("PN_WKT_CODE", "DataNotFd", ""));
	}

        return _Entity;
        }

		/// <summary>
		/// Removes the PNWKTBM row with the entity's key after the DELETE right check; no Verify
		/// call is made.
		/// </summary>
		public UID02214AE Delete(UID02214AE _Entity)
        {
	if(!_DocsPermission.AccessRight("UID02214A", ZZLOGON_ID, "DELETE"))
	{
		_Entity.Exceptions.Add(new	LogisticException("UID02214A", "NotDeleteRight", ""));
		return _Entity;
	}

	//delete
	_Entity.ATVT_CODE = "DELETE";
	// Unlike Update, an empty key returns at once, and since Verify is not called the key is used
	// without trimming.
	if (_Entity.PN_WKT_CODE == "")
	{
		_Entity.Exceptions.Add(new	LogisticException("PN_WKT_CODE", "DataMiss", ""));
		return _Entity;
	}

		objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.PNWKTBMEntity));
		objCondition = objRetrieveEntity.NewCondition();
		objCondition.Equals("PN_WKT_CODE" , _Entity.PN_WKT_CODE);
		// DeleteCondition receives the key condition with whatever TABLE_NAME the helper last
		// held, since none is set in this method.
		_DataPermission.DeleteCondition(objCondition);
		EntityObject objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
		if(objEntityObject != null)
		{
			// Deletes only a row whose Verified flag is true; on success DATA_STATUS_CODE is left
			// unchanged.
			if(objEntityObject.Verified == true)
			{
			Trans.DeleteEntity(objEntityObject);
			}
			else
			{
				_Entity.Exceptions.Add(new LogisticException("PN_WKT_CODE", "DataNotFd", ""));
				return _Entity;
			}
		}
		else
		{
			_Entity.Exceptions.Add(new LogisticException("PN_WKT_CODE", "DataNotFd", ""));
		}

        return _Entity;
        }

		/// <summary>
		/// Hook for custom actions; it ignores objEventArgs and returns the entity unchanged.
		/// </summary>
		public UID02214AE UserDefine(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02214AE _Entity)
        {
        return _Entity;
        }
	}
}
