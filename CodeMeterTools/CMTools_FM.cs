using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using CodeMeter;
using CodeMeter.Managing;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace CodeMeterTools
{
  /// <summary>
  /// CodeMeter tools.
  /// </summary>
	public class CMTools_FM : CMTools
	{
    /// <summary>
    /// dongle LED options
    /// </summary>
    public enum eDongleLED
    {
      /// <summary>
      /// Switch LED off
      /// </summary>
      None = 0,
      /// <summary>
      /// Switch green LED on
      /// </summary>
      Green = 1,
      /// <summary>
      /// Switch red LED on
      /// </summary>
      Red = 2,
      /// <summary>
      /// Switch green and red LED on
      /// </summary>
      Both = 3
    }

    /// <summary>
    /// Reads the context from container. If none found a new context is created.
    /// </summary>
    /// <param name="cmBoxSerial"> CodeMeter box serial. </param>
    /// <param name="firmCode">Firm code.</param>
    /// <returns> The context. </returns>
    public static string GetContextBuffer( string cmBoxSerial, uint firmCode )
		{
			// A null or empty context from the container is treated as "none present", and a new
			// one is created instead.
			string contextContent = CMTools.GetContextBuffer( cmBoxSerial, firmCode );
			if ( string.IsNullOrEmpty( contextContent ) )
				contextContent = GetNewContextBuffer( cmBoxSerial, firmCode );

			return contextContent;
		}

    /// <summary>
    /// Write the context to a file.
    /// </summary>
    /// <param name="fileName"> Filename. </param>
    /// <param name="dongle"> Dongle Identification. </param>
    /// <param name="firmCode"> Firm code.
    /// <para>Alias: Mandant   Macro: FM_FIRMCODE</para></param>
    /// <returns> Success. </returns>
    public static bool WriteContextFile( string fileName, string dongle, uint firmCode )
		{
      try { 
				string contextContent = GetContextBuffer( dongle, firmCode );
				// Write to file
				File.WriteAllText( fileName, contextContent );
			}
			catch ( Exception ex )
			{
				// Any exception, whether from reading the context or writing the file, is reported
				// through HandleMessage with code 1 and turned into false.
				HandleMessage( new CommonMessage( 1, String.Format( "WriteContextFile(): {0}", ex.Message ), "" ), "WriteContextFile()" );
				return false;
			}

			return true;
    }

    /// <summary>
    /// Imports context information from update file.
    /// </summary>
    /// <param name="updateFile"> File containing update information. </param>
    /// <param name="comment"> Activation comment. </param>
    /// <param name="firmCode"> Firm code.
    /// <para>Alias: Mandant   Macro: FM_FIRMCODE</para></param>
    /// <param name="dongle"> CodeMeter dongle serial. </param>
    /// <returns> Returns context content or an empty string if fails. </returns>
    public static string ImportUpdateFile( FileInfo updateFile, string comment, uint firmCode, string dongle )
		{
		  // The file is read before CloseLock is set. If the file is missing, the method throws
		  // without touching the lock.
		  string updateContent = File.ReadAllText( updateFile.FullName );  
      try
      {
        // CloseLock stays true while the license is being activated. The finally block clears it
        // even when ActivateLicense throws.
        Globals.CloseLock = true;
        ActivateLicense(dongle, firmCode, updateContent);
      }
      finally
      {
        Globals.CloseLock = false;
      }
      // Returns the context as it reads after activation, or a new one if the container returns
      // none.
      return GetContextBuffer(dongle, firmCode);
    }

    /// <summary>
    /// Write data into container.
    /// <warning><para>CmDongle is per Firm.</para></warning>
    /// </summary>
    /// <param name="cmBoxSerial"> CodeMeter dongle serial. </param>
    /// <param name="firmCode"></param>
    /// <param name="licid"> Product code and product item reference for License Identification. </param>
    /// <param name="userData"> The data written in CodeMeter dongle. </param>
    public static void WriteUserData( string cmBoxSerial, uint firmCode, LicenseIdentifier licid, byte[] userData )
		{ 
			if ( mCmApi == null )
				mCmApi = new Api();

      // entries
      CmCreatePioText cmText = new CmCreatePioText();
      CmCreatePioUserData cmUserData = new CmCreatePioUserData();
      CmCreatePioProtectedData cmPotectedData = new CmCreatePioProtectedData();
      CmCreatePioExtendedProtectedData cmPotectedEData = new CmCreatePioExtendedProtectedData();
      CmCreatePioSecretData cmSecretData = new CmCreatePioSecretData();
      CmCreatePioHiddenData cmHiddenData = new CmCreatePioHiddenData();
      CmProgramUpdateProductItem cmPUPI = new CmProgramUpdateProductItem();
      CmCreateItem cmCreateItem = new CmCreateItem();

      CmAccess2 cmAccess = CreateCmAccess2( cmBoxSerial, firmCode, licid );
			// TRY_WITH_CONNECT lets the runtime connect to reach the box, unlike the network
			// readers, which use NO_AUTOOPEN together with a server name.
			HCMSysEntry entry = mCmApi.CmAccess2( CmAccessOption.TRY_WITH_CONNECT, cmAccess );
			if ( entry == null )
			{
				mLogger.Error( "WriteUserData()[0]: " + mCmApi.CmGetLastErrorText() );
				return;
			}

			// Get CodeMeter Dongle informations
			CmBoxInfo CmBoxInfo = mCmApi.CmGetInfo( entry, CmGetInfoOption.BOX ) as CmBoxInfo;
      mCmApi.CmGetInfo( entry, CmGetInfoOption.ENTRY_INFO );
			CmInternalEntryInfo[] myProductEntries = mCmApi.CmGetInfo( entry, CmGetInfoOption.INTERNAL_ENTRIES ) as CmInternalEntryInfo[];
			// Find Entry
			if ( myProductEntries.Length == 0 )
				mLogger.Error( "WriteUserData()[1]: {0}", mCmApi.CmGetLastErrorText() );

			uint iEntry = 0;
			for ( ; iEntry < myProductEntries.Length; iEntry++ )
			{
				// Searches for the internal entry whose product item reference matches the
				// requested one.
				if ( myProductEntries[iEntry].ProductItemReference == licid.ProductItemReference )
					break;
			};

			// If no entry matches, the first entry is used, so its firm item reference ends up in
			// the product code option.
			if ( iEntry >= myProductEntries.Length )
				iEntry = 0;

      mCmApi.CmGetInfo( entry, CmGetInfoOption.CONTAINER );
			if ( mCmApi.CmGetLastErrorCode2() != ErrorCodes2.SUCCESS )
				mLogger.Error( "WriteUserData()[2]: {0}", mCmApi.CmGetLastErrorText() );

			#region write entry
      // The text option object is created but never filled or written.
      _ = cmText.Text;
      CmCreatePioProductCode pioProductCode = new CmCreatePioProductCode
      {
        TvbCtrl = CmCreatePioProductCode.Option.CheckCreate,
        FirmItemReference = myProductEntries[iEntry].FirmItemReference,
        ProductItemReference = licid.ProductItemReference,
        ProductCode = licid.ProductCode
      };
      CmCreatePioUserData PioUserData = new CmCreatePioUserData
      {
        Data = userData,
        DataLen = (ushort)userData.Length
      };

      // The product code option is created first, so that the user data written next has an item
      // to belong to.
      if ( !mCmApi.CmCreateProductItemOption(entry, CmCreateProductItemOptionOption.STRUCT, pioProductCode))
        mLogger.Error( "WriteUserData()[3]: {0}", mCmApi.CmGetLastErrorText() );

      // User data is written as a secret option with FORCE. Failures are only logged, and the
      // method carries on to programming.
      if ( !mCmApi.CmCreateProductItemOption(entry, CmCreateProductItemOptionOption.SECRET | CmCreateProductItemOptionOption.FORCE, PioUserData))
        mLogger.Error( "WriteUserData()[4]: {0}", mCmApi.CmGetLastErrorText() );
      #endregion
      cmPUPI.FirmItemReference = myProductEntries[0].FirmItemReference;
      cmPUPI.ProductItemReference = myProductEntries[0].ProductItemReference;

      cmCreateItem.FirmCode = firmCode;
      cmCreateItem.FirmItemType = myProductEntries[0].FirmItemType;
      cmCreateItem.FirmUpdateCounter = myProductEntries[0].FirmUpdateCounter;
      cmCreateItem.BoxInfoUser = CmBoxInfo;
      cmCreateItem.ProductCode = licid.ProductCode;
      
      // The programming sequence is built from the first internal entry and the box info read
      // above. It must be created before CmProgram, which consumes it.
      byte[] pbPrgFirmVulture = mCmApi.CmCreateSequence(entry, GlobalProgrammingOption.FORCE, ref cmCreateItem, cmPUPI);
      string message = mCmApi.CmGetLastErrorText();
      if (!mCmApi.CmProgram(entry, GlobalProgrammingOption.FORCE, pbPrgFirmVulture))
      {
       message = mCmApi.CmGetLastErrorText();
      }

      // Releases the entry on every path that got past the access check. The closing info line is
      // written even when a step above logged an error.
      mCmApi.CmRelease( entry );
			mLogger.Info( "UserData for Entry{0}:{1} written successfully", firmCode, licid.ProductCode );
		}

    /// <summary>
    /// Read user data from a product item in a CodeMeter container.
    /// </summary>
    /// <param name="dongle"> CodeMeter dongle serial. </param>
    /// <param name="firmCode"> Firmcode. </param>
    /// <param name="licid"> Product code and product item reference for License Identification. </param>
    /// <returns> The user data. </returns>
    public static byte[] ReadUserData( string dongle, uint firmCode, LicenseIdentifier licid )
    {
      List<byte[]> listUserData = new List<byte[]>();

      if ( mCmApi == null )
        mCmApi = new Api();

      CmAccess2 cmAccess = CreateCmAccess2( dongle, firmCode, licid );
      HCMSysEntry entry = mCmApi.CmAccess2( CmAccessOption.TRY_WITH_CONNECT, cmAccess );
      if ( entry == null )
      {
        mLogger.Error( "ReadUserData(): " + mCmApi.CmGetLastErrorText() );
        return null;
      }

      CmEntryData[] myEntryData = mCmApi.CmGetInfo(entry, CmGetInfoOption.CONTAINER) as CmEntryData[];
      mCmApi.CmGetLastErrorText();

      byte[] userData = null;
      if ( myEntryData.Length != 0 )
      {
        // Read entry specific licensing information
        foreach ( CmEntryData CmEntryDataItem in myEntryData )
        {
          byte[] d = CmEntryDataItem.Data;
          ushort len = CmEntryDataItem.DataLen;
          // Only the low 16 bits of Ctrl select the option type, so any flags in the upper half
          // are ignored here. For example, Ctrl 0x00010002 gives 0x0002.
          uint iOption = CmEntryDataItem.Ctrl & 0xFFFF;
          switch ( iOption ) 
					{
            // get userdata
            case ( uint ) CmEntryData.Options.UserData:
              {
                // If the container holds several user data options, the last one read wins.
                userData = d;
                break;
              }
            case ( uint ) CmEntryData.Options.Secret:
              {
                byte[] myaESData = d;
                // Secret data longer than 29 bytes is cut to its first 29 bytes. Shorter data is
                // kept as it is.
                if ( myaESData.Length > 29 )
                  Array.Resize( ref myaESData, 29 );

                listUserData.Add( myaESData );
                break;
              }
            case ( uint ) CmEntryData.Options.Text:
              string sProductText = System.Text.Encoding.Unicode.GetString( d ).Substring( 0, len );
              break;
          }
        }
      }
      else
      {
        mLogger.Info( "ReadUserData(): no Product Item Options found." );
      }

			mCmApi.CmRelease( entry );

      // Returns null when the access fails and when no user data option exists. An empty container
      // therefore also yields null.
      return userData;
    }

    #region Read License Details
    /// <summary>
    /// Returns list of <seealso cref="EntryData"/>.<br /><br />
    /// type <see cref="EntryData"/><para /><br />
    /// ID 512 = TicketID<para />
    /// ID 1024 = ProductName<br /><br />
    /// If the ID of <paramref name="entries"/> is not found, return string.Empty
    /// </summary>
    /// <param name="entries">List type <see cref="EntryData"/></param>
    /// <param name="id">EntryData ID</param>
    /// <returns>returns Value of specific <see cref="EntryData"/>, otherwise <seealso cref="String.Empty"/></returns>
    protected static string GetSpecificEntryData( List<EntryData> entries, uint id )
		{
			// A null or empty list gives string.Empty, the same as an ID that is not found.
			if ( entries == null || entries.Count == 0 )
				return string.Empty;

			foreach ( EntryData entry in entries )
			{
				// Null elements are skipped. The first entry with a matching ID wins, so later
				// duplicates are never returned.
				if ( entry != null && entry.ID == id ) 
					return entry.Value;
			}

      return string.Empty;
		}

    /// <summary>
    /// Ready CmContainer for license informatoin.
    /// </summary>
    /// <param name="dongle"> CodeMeter dongle serial. </param>
    /// <param name="firmCode"> Firm code.
    /// <para>Alias: Mandant   Macro: FM_FIRMCODE</para></param>
    /// <returns> List of license informations. </returns>
    public static List<UserLicenseInformation> ReadLicenseInfosFromDongle( string dongle, uint firmCode )
    {
      // ListLicenses may return null. In that case null is passed on unchanged.
      List<UserLicenseInformation> ListUserLics = ListLicenses( dongle, firmCode );

			// set product name for each entry
			if ( ListUserLics != null )
			{
				foreach ( UserLicenseInformation lic in ListUserLics )
				{
					if ( lic != null )
					{
						// ID 1024 holds the product name and 512 the ticket ID. A license without
						// them gets string.Empty, never null.
						lic.ProductName = GetSpecificEntryData( lic.Data, 1024 ); // ProductName
						lic.TicketID = GetSpecificEntryData( lic.Data, 512 ); // TicketID
					}
				}
			}
			
			return ListUserLics;
    }
    #endregion

    /// <summary>
    /// light up the dongle LEDs
    /// </summary>
    /// <param name="dongle"> CodeMeter dongle serial. </param>
    /// <param name="ledOption"><see cref="eDongleLED"/></param>
    public static void ProgramDongleBlink( string dongle, eDongleLED ledOption )
		{
			// bitmap
			uint BMP_LED_OFF = 0;
			uint BMP_LED_LEFT = 1;
			uint BMP_LED_RIGHT = 2;
			// Both LEDs is the OR of the two single bits, 1 | 2 = 3, which matches the value of
			// eDongleLED.Both.
			uint BMP_LED_ALL = BMP_LED_LEFT | BMP_LED_RIGHT;

			// selct bitmap depending on dongle and option
			uint CmDongleBitmap = 0;
			// An eDongleLED value outside the four named cases matches no branch, so the bitmap
			// stays 0 and the LEDs are switched off.
			switch ( ledOption )
			{
				case eDongleLED.None:
					CmDongleBitmap = BMP_LED_OFF;
					break;
				case eDongleLED.Green:
					CmDongleBitmap = BMP_LED_LEFT;
					break;
				case eDongleLED.Red:
					CmDongleBitmap = BMP_LED_RIGHT;
					break;
				case eDongleLED.Both:
					CmDongleBitmap = BMP_LED_ALL;
					break;
			}

      // Control structure for writing box information.
      CmProgramBoxControl PbcControl = new CmProgramBoxControl();
      new HCMSysEntry();

      uint CmDongleFirmCode = 0;
      uint CmDongleProductCode = 0;

      CmAccess2 CmAccess = CreateCmAccess2( dongle );
			if ( CmAccess == null )
				return;

      // Firm code 0 and product code 0 with NoUserLimit address the box itself rather than a
      // product item, which is what box control programming acts on.
      CmAccess.Ctrl = CodeMeter.CmAccess.Option.NoUserLimit;
      CmAccess.FirmCode = CmDongleFirmCode;
      CmAccess.ProductCode = CmDongleProductCode;

      HCMSysEntry entry = mCmApi.CmAccess2( CmAccessOption.TRY_WITH_CONNECT, CmAccess );
			if ( entry == null )
			{
				mLogger.Error( "ProgramDongleBlink(): " + mCmApi.CmGetLastErrorText() );
				return;
			}

      // Get current box control.
      CmBoxControl CMBoxControl = mCmApi.CmGetInfo( entry, CmGetInfoOption.CONTROL ) as CmBoxControl;
      uint FlagVer = CMBoxControl.GetSize();

      PbcControl.Ctrl = CmProgramBoxControl.Option.LedActivity;
      // Only the two low bits of the indicator flags carry the LED choice; every other bit is kept
      // from the current box control. For example, current flags 0x0005 with Red give (0x0005 &
      // ~0x03) | 2 = 0x0006.
      PbcControl.IndicatorFlags = (ushort)( (CMBoxControl.IndicatorFlags & ~0x03 ) | CmDongleBitmap);
      PbcControl.Reserve = 0;

      // The LED change takes effect only through this programming call. The entry is released
      // afterwards whatever the result, because the return value is not checked.
      mCmApi.CmProgram( entry, GlobalProgrammingOption.BOX_CONTROL, Serializer.ToByteArray( PbcControl ) );
      mCmApi.CmRelease( entry );
    }

    #region Wrapper methods for Entitlement Server

    /// <summary>
    /// The CodeMeter dongle serials of all locally found CodeMeter dongles.
    /// <para>WARNING: CodeMeter box serial can differ from dongle serial.</para>
    /// </summary>
    /// <param name="server"> The CodeMeter network-server that should be contacted. </param>
    /// <returns> Either an array containing a string representation of all box serial numbers if successful
    /// or null when an error occurred.
    /// </returns>
    public static string[] ReadSerialsFromConnectedCmBoxes_Network( string server )
		{
			if ( mCmApi == null )
				mCmApi = new Api();

      CmAccess2 cmAccess = new CmAccess2();
      // NoUserLimit and SubSystem together with a server name let the box list be read on the
      // given network server. NO_AUTOOPEN keeps the call from starting a local connection.
      cmAccess.Ctrl |= CmAccess.Option.NoUserLimit;
      cmAccess.Ctrl |= CmAccess.Option.SubSystem;
      cmAccess.Servername = server;
      HCMSysEntry entry = mCmApi.CmAccess2( CmAccessOption.NO_AUTOOPEN, cmAccess );
			if ( entry == null )
			{
				mLogger.Error( string.Format( "ReadSerialsFromConnectedCmBoxes_Network() failed:..." ) );

        return null;
			}

			CmBoxInfo[] boxes = mCmApi.CmGetBoxes(entry, CmGetBoxesOption.ALL);

			List<string> lsBoxSerials = new List<string>();
			if ( boxes != null && boxes.Length != 0 )
			{
				foreach ( CmBoxInfo box in boxes )
				{
					// Serials are built as BoxMask-SerialNumber, for example mask 3 and serial
					// 1234 give "3-1234".
					lsBoxSerials.Add( box.BoxMask.ToString() + "-" + box.SerialNumber.ToString() );
				}
			}

      // No boxes gives an empty array, not null. Null is returned only when the access fails.
      return lsBoxSerials.ToArray();
    }

    /// <summary>
    /// Gets all available ticket identifications from specified CodeMeter box and firm code.
    /// </summary>
    /// <param name="cmBoxSerial"> CodeMeter box serial. </param>
    /// <param name="firmCode"> Firm code.
    /// <para>Alias: Mandant   Macro: FM_FIRMCODE</para></param>
    /// <param name="server"> The CodeMeter network-server that should be contacted. </param>
    /// <param name="featureCode"> Feature code. </param>
    /// <returns> Ticket identifications as string array. </returns>
    public static string[] ReadTicketIdentificationsFromDongle_Network( string cmBoxSerial, uint firmCode, uint featureCode, string server )
    {
      List<string> TicketIdentifications = new List<string>();
      List<LicenseIdentifier> ListLiIds = ReadProductCodesFromContainer_Network( cmBoxSerial, firmCode, server );

      if ( ListLiIds != null )
      {
        foreach ( LicenseIdentifier licid in ListLiIds )
        {
          byte[] userData = ReadUserData_Network( cmBoxSerial, firmCode, licid, featureCode, server );
          if ( userData != null )
          {
            BitConverter.ToString( userData ).Split( '-' );
            string tempTicketID = Encoding.ASCII.GetString( userData );

            // remove '\0'
            tempTicketID = tempTicketID.Replace( "\0", "" ).Trim();

            // Each ticket ID appears once, in the order it was first found.
            if ( ! TicketIdentifications.Contains( tempTicketID ) )
              TicketIdentifications.Add( tempTicketID );
          }
        }
      }

      // Returns an empty array when no product codes or no user data are found.
      return TicketIdentifications.ToArray();
    }

    /// <summary>
    /// Reads a list of all product codes of a CodeMeter container.
    /// </summary>
    /// <param name="cmBoxSerial"> CodeMeter dongle serial . </param>
    /// <param name="firmCode"> Fimcode.
    /// <para>Alias: Mandant   Macro: FM_FIRMCODE</para></param>
    /// <param name="server"> The CodeMeter network-server that should be contacted. </param>
    /// <returns> The list of product codes. </returns>
    protected static List<LicenseIdentifier> ReadProductCodesFromContainer_Network( string cmBoxSerial, uint firmCode, string server )
    {
			if ( mCmApi == null )
				mCmApi = new Api();

			CmAccess2 cmAccess = CreateCmAccess2( cmBoxSerial, firmCode );
      cmAccess.Ctrl |= CmAccess.Option.NoUserLimit;
      cmAccess.Servername = server;
      HCMSysEntry entry = mCmApi.CmAccess2( CmAccessOption.NO_AUTOOPEN, cmAccess );
			if ( entry == null )
			{
				mLogger.Error( "ReadProductCodesFromContainer_Network() failed: " + mCmApi.CmGetLastErrorText() );
				return null;
			}

			List<LicenseIdentifier> listPC = new List<LicenseIdentifier>();

			CmBoxInfo boxInfo = new CmBoxInfo
			{
				BoxMask = BoxMaskFromCmBoxSerial( cmBoxSerial ),
				SerialNumber = SerialNumberFromCmBoxSerial( cmBoxSerial )
			};

			// Only production entries are listed here, whereas ListLicenses_Network also asks for
			// base entries.
			CmBoxEntry2[] mybes = mCmApi.CmGetBoxContents2( entry, CmGetBoxContentsOption.PRODUCTION, firmCode, boxInfo );
			mCmApi.CmGetLastErrorText();

      // An empty result is logged both as an error and, further down, as info. The method still
      // returns an empty list, not null.
      if ( mybes.Length == 0 )
      {
        mLogger.Error( string.Format( "ReadProductCodesFromContainer_Network() failed: no box entries" ) );
      }

      if ( mybes.Length != 0 )
      {
				foreach ( CmBoxEntry2 CmBoxEntryItem in mybes )
				{
					// Entries with product code 0 are left out of the list.
					if ( CmBoxEntryItem.ProductCode > 0 )
					{
						listPC.Add( new LicenseIdentifier( CmBoxEntryItem.ProductCode, CmBoxEntryItem.ProductItemRef ) );
					}
				}
      }
      else
      {
				mLogger.Info( "ReadProductCodesFromContainer_Network(): no Product Item Options found." );
      }

      mCmApi.CmRelease( entry );

      return listPC;
    }

    /// <summary>
    /// Reads the userdata.
    /// </summary>
    /// <param name="cmBoxSerial"> CodeMeter dongle serial. </param>
    /// <param name="firmCode"> Firm code.</param>
    /// <param name="licid"> Product code and product item reference for License Identification. </param>
    /// <param name="featureCode"> Feature code. </param>
    /// <param name="server"> The CodeMeter network-server that should be contacted. </param>
    /// <returns> The user data. </returns>
    public static byte[] ReadUserData_Network( string cmBoxSerial, uint firmCode, LicenseIdentifier licid, uint featureCode, string server )
    {
			List<byte[]> ubs = new List<byte[]>();

			if ( mCmApi == null )
        mCmApi = new Api();

      CmAccess2 cmAccess = CreateCmAccess2( cmBoxSerial, firmCode, licid );
      cmAccess.Ctrl |= CmAccess.Option.NoUserLimit;
      cmAccess.Servername = server;
      HCMSysEntry entry = mCmApi.CmAccess2( CmAccessOption.NO_AUTOOPEN, cmAccess);
			if ( entry == null )
			{
				mLogger.Error( "ReadUserData_Network() failed: " + mCmApi.CmGetLastErrorText() );
				return null;
			}

			CmEntryData[] myEntryData = mCmApi.CmGetInfo(entry, CmGetInfoOption.CONTAINER) as CmEntryData[];
			mCmApi.CmGetLastErrorText();

			byte[] _ub = null;

      // An empty container is logged twice, as an error here and as info below.
      if ( myEntryData.Length == 0 )
      {
        mLogger.Error( string.Format( "ReadUserData_Network() failed: no box entries" ) );
      }

      if ( myEntryData.Length != 0 )
      {
				// Read entry specific licensing information

				foreach ( CmEntryData CmEntryDataItem in myEntryData )
				{
					byte[] d = CmEntryDataItem.Data;
					ushort len = CmEntryDataItem.DataLen;
					uint iOption = CmEntryDataItem.Ctrl & 0xFFFF;
					switch ( iOption )
					{
						// get userdata
						case ( uint ) CmEntryData.Options.UserData:
						{
							_ub = d;
							break;
						}
						case ( uint ) CmEntryData.Options.Secret:
						{
							byte[] myaESData = d;
							if ( myaESData.Length > 29 )
								Array.Resize( ref myaESData, 29 );
							ubs.Add( myaESData );
							break;
						}
						case ( uint ) CmEntryData.Options.Text:
						{
							string sProductText = Encoding.Unicode.GetString( d ).Substring( 0, len );
							break;
						}
					}
				}
      }
      else
      {
        mLogger.Info( "ReadUserData_Network(): no Product Item Options found." );
      }

      mCmApi.CmRelease( entry );

      // Returns null when the access fails or when no user data option is present. Otherwise it
      // returns the last user data found.
      return _ub;
    }

    /// <summary>
    /// Ready CmContainer for license informatoin: network.
    /// </summary>
    /// <param name="dongle"> CodeMeter dongle serial. </param>
    /// <param name="firmCode"> Firm code.
    /// <para>Alias: Mandant   Macro: FM_FIRMCODE</para></param>
    /// <param name="server"> The CodeMeter network-server that should be contacted. </param>
    /// <returns> The user license informations. </returns>
    public static List<UserLicenseInformation> ReadLicenseInfosFromDongle_Network( string dongle, uint firmCode, string server )
    {
      List<UserLicenseInformation> ListUserLics = ListLicenses_Network( dongle, firmCode, server );

			// set product name for each entry
			if ( ListUserLics != null )
			{
				foreach ( UserLicenseInformation lic in ListUserLics )
				{
					if ( lic != null )
					{
						lic.ProductName = GetSpecificEntryData( lic.Data, 1024 ); // ProductName
						lic.TicketID = GetSpecificEntryData( lic.Data, 512 ); // TicketID
					}
				}
			}

      return ListUserLics;
    }

    /// <summary>
    /// List all licenses on a CodeMeter dongle: network.
    /// </summary>
    /// <param name="cmBoxSerial"> CodeMeter box serial. </param>
    /// <param name="firmCode"> Firm code.
    /// <para>Alias: Mandant   Macro: FM_FIRMCODE</para></param>
    /// <param name="server"> The CodeMeter network-server that should be contacted. </param>
    /// <returns> The licenses on a CodeMeter dongle. </returns>
    public static List<UserLicenseInformation> ListLicenses_Network( string cmBoxSerial, uint firmCode, string server )
		{
			if ( mCmApi == null )
				mCmApi = new Api();

			CmAccess2 cmAccess = CreateCmAccess2( cmBoxSerial, firmCode );
      cmAccess.Ctrl |= CmAccess.Option.NoUserLimit;
      cmAccess.Servername = server;
      HCMSysEntry entry = mCmApi.CmAccess2( CmAccessOption.NO_AUTOOPEN, cmAccess );
			if ( entry == null )
			{
				mLogger.Error( "ListLicenses_Network() failed: " + mCmApi.CmGetLastErrorText() );
				return null;
			}

			List<UserLicenseInformation> ListUserLics = new List<UserLicenseInformation>();

			CmBoxInfo boxInfo = new CmBoxInfo
			{
				BoxMask = BoxMaskFromCmBoxSerial( cmBoxSerial ),
				SerialNumber = SerialNumberFromCmBoxSerial( cmBoxSerial )
			};

			// Asks for both base and production entries of the given box on the server.
			CmBoxEntry2[] mybes = mCmApi.CmGetBoxContents2( entry, CmGetBoxContentsOption.BASE | CmGetBoxContentsOption.PRODUCTION, firmCode, boxInfo );

			// Each entry is opened with its own access. Entries whose access fails are skipped
			// without a log line.
			foreach ( CmBoxEntry2 CmBoxEntryItem in mybes )
			{
				CmAccess2 CmNetAccess = CreateCmAccess2( cmBoxSerial, firmCode );
				CmNetAccess.Ctrl |= CmAccess.Option.NoUserLimit;
        CmNetAccess.Servername = server;
        CmNetAccess.ProductCode = CmBoxEntryItem.ProductCode;
				CmNetAccess.ProductItemReference = CmBoxEntryItem.ProductItemRef;
				HCMSysEntry CmNetEntry = mCmApi.CmAccess2( CmAccessOption.NO_AUTOOPEN, CmNetAccess );
				if ( CmNetEntry != null )
				{
					// read license informations
					UserLicenseInformation thisLic = new UserLicenseInformation
					{
            ActivationTime = CmBoxEntryItem.ActivationTime.GetDateTime(),
            ExpirationTime = CmBoxEntryItem.ExpirationTime.GetDateTime(),
						LicenseID = new LicenseIdentifier( CmBoxEntryItem.ProductCode, CmBoxEntryItem.ProductItemRef ),
						UnitCounter = CmBoxEntryItem.UnitCounter,
						FeatureMap = CmBoxEntryItem.FeatureMap,
						MaintenancePeriodStart = CmBoxEntryItem.MaintenancePeriodStart.GetDateTime(),
						MaintenancePeriodEnd = CmBoxEntryItem.MaintenancePeriodEnd.GetDateTime(),
						LicenseQuantity = CmBoxEntryItem.LicenseQuantity
					};

					CmEntryData[] myEntryData = mCmApi.CmGetInfo( CmNetEntry, CmGetInfoOption.CONTAINER ) as CmEntryData[];
					foreach ( CmEntryData CmEntryDataItem in myEntryData )
					{
						string helpstring;
						// Ctrl is compared as a whole here, not masked to 16 bits as in
						// ReadUserData. A text option is decoded as UTF-16 and everything else as
						// ASCII.
						if ( CmEntryDataItem.Ctrl == ( uint ) CmEntryData.Options.Text )
						{
							helpstring = Encoding.Unicode.GetString( CmEntryDataItem.Data );
						}
						else
						{
							helpstring = Encoding.ASCII.GetString( CmEntryDataItem.Data );
						}
						// NULs are removed, so fixed-size padded fields compare as plain strings.
						helpstring = helpstring.Replace( "\0", "" );
						// The raw Ctrl value is used as the entry ID that GetSpecificEntryData
						// later searches (512, 1024).
						thisLic.Data.Add( new EntryData( CmEntryDataItem.Ctrl, helpstring ) );
					}

					ListUserLics.Add( thisLic );

					// Each product item entry is released before the next one is opened. The box
					// entry is released only after the loop.
					mCmApi.CmRelease( CmNetEntry );
					mCmApi.CmGetLastErrorText();
				}
			}

			mCmApi.CmRelease( entry );

			return ListUserLics;
		}

    /// <summary>
    /// Get the context informations from license server using a HTTP request.
    /// </summary>
    /// <param name="ticketIdentification"> Ticket identification. </param>
    /// <param name="cmBoxSerial"> CodeMeter dongle serial. </param>
    /// <param name="messObj"> Returned message object with return code and response text of HTTP post request.
    /// Used to handle connection problems as a function of used connection interface. </param>
    /// <returns> Update context, or null on a server error. </returns>
    public static string GetPendingUpdateContext( string ticketIdentification, string cmBoxSerial, out MessageObject messObj )
		{
			string contextUpdate = string.Empty;

			// HTTP request
			string url = UrlServer + URLPaths.UrlGetLicenseUpdateAgain;
			// The language is always en. The ID and serial are passed as given.
			string data = string.Format( "id={0}&serial={1}&lang=en", ticketIdentification, cmBoxSerial );
			string response;
			JsonReturnType firstErr = DoWebRequest( url, data, out response, out string status );
			messObj = new MessageObject( firstErr, status );
			// Returns null on a server error. A response without a result, or one that cannot be
			// parsed, gives string.Empty instead, so callers can tell the two cases apart.
			if ( IsServerError( messObj ) )
			{
				mLogger.Error( "GetPendingUpdateContext(): {0} - {1}", firstErr.ToString(), status );
				return null;
			}

			//
			// Parse JSON String
			//
			try
			{
				JsonGetLicenses myJson = JsonConvert.DeserializeObject< JsonGetLicenses >( response );
				if ( myJson != null )
				{
					if ( myJson.Result != null )
          {
						contextUpdate = myJson.Result.UpdateContext;
          }
				}
			}
			catch
			{
				mLogger.Error( "GetPendingUpdateContext(): {0}", JsonReturnType.UnknownError );
			}
			return contextUpdate;
		}

    /// <summary>
    /// Informs license server about successful context update.
    /// </summary>
    /// <param name="ticketIdentification"> Ticket identification. </param>
    /// <param name="contextContent"> Context update. </param>
    /// <param name="messObj"> Returned message object with return code and response text of HTTP post request.
    /// Used to handle connection problems as a function of used connection interface. </param>
    /// <returns> Successful. </returns>
    public static bool SendReceipt( string ticketIdentification, string contextContent, out MessageObject messObj )
		{
			// HTTP request
			string url = UrlServer + URLPaths.UrlConfirmLicenseUpdate;

			// messObj first comes from this lookup. It is replaced only if a receipt request is
			// actually sent.
			long[] TLIdArray = GetAllTicketLicenseIds( ticketIdentification, out messObj );

			// Without any ticket license IDs no receipt is sent, and the method still returns
			// true.
			if ( TLIdArray != null && TLIdArray.Length != 0 )
			{
				string TLIdString = CreateTicketLicenseIdsParameter( TLIdArray );
				string data = string.Format( "id={0}&context={1}&ticketlicenseids={2}&lang=en", ticketIdentification, contextContent, TLIdString );
				JsonReturnType firstErr = DoWebRequest( url, data, out string response, out string status );
				messObj = new MessageObject( firstErr, status );
				if ( IsServerError( messObj ) )
				{
					mLogger.Error( "SendReceipt(): {0} - {1}", firstErr.ToString(), status );
					return false;
				}

				//
				// Parse JSON String
				//
				try
				{
					mLogger.Info("SendReceipt() Raw Response: {0}", response);
					JsonConfirmLicenseUpdate myJson = JsonConvert.DeserializeObject< JsonConfirmLicenseUpdate >( response );
					JsonConfirmLicenseUpdateResult myResult = myJson.Result;
					// A negative status from the server is logged only; the method still returns
					// true. Only transport errors and exceptions give false.
					if ( !myResult.Status )
					{
						mLogger.Error( "SendReceipt(): {0}", myJson.ReturnMessage.ErrorText );
					}
				}
				catch ( Exception exc )
				{
					mLogger.Error( "SendReceipt(): {0}", exc.Message );
					messObj = new MessageObject( JsonReturnType.UnknownError, exc.Message );
					return false;
				}
      }

      return true;
		}
    #endregion

    /// <summary>
    /// Reads CodeMeter box version.
    /// </summary>
    /// <param name="cmBoxSerial"> CodeMeter box serial number. </param>
    /// <param name="major"> Output: CodeMeter box version, major. </param>
    /// <param name="minor"> Output: CodeMeter box version, minor. </param>
    /// <returns> Successful. </returns>
    public static bool ReadBoxVersion( string cmBoxSerial, out byte major, out byte minor )
    {
      // Both outputs stay 0 on every failure path.
      major = 0;
      minor = 0;
      try
      {
        // Uses the existing mCmApi instance, unlike the readers above, which create one when it is
        // null.
        CmAccess2 cmAccess = CreateCmAccess2( cmBoxSerial );

        HCMSysEntry entry = mCmApi.CmAccess2( CmAccessOption.TRY_WITH_CONNECT, cmAccess );
        if ( entry == null )
        {
          mLogger.Error( "ReadBoxVersion(): " + mCmApi.CmGetLastErrorText() );
          return false;
        }

        // Get product version
        CmBoxInfo Box = ( CmBoxInfo ) mCmApi.CmGetInfo( entry, CmGetInfoOption.BOX );
        if ( Box != null )
        {
          major = Box.MajorVersion;
          minor = Box.MinorVersion;
          return true;
        }

        mLogger.Error( "ReadBoxVersion(): Empty CmBoxInfo for serial {0}", cmBoxSerial );
      }
      catch ( Exception ex )
      {
        mLogger.Error( "ReadBoxVersion(): {0}", ex.Message );
      }
      return false;
    }

    /// <summary>
    /// Read CodeMeter box version from a connected computer with network access.
    /// </summary>
    /// <param name="cmBoxSerial"> CodeMeter dongle serial. </param>
    /// <param name="server"> The CodeMeter network-server that should be contacted. </param>
    /// <param name="major"> Output: CodeMeter box version, major. </param>
    /// <param name="minor"> Output: CodeMeter box version, minor. </param>
    /// <returns> Successful. </returns>
    public static bool ReadBoxVersion_Network( string cmBoxSerial, string server, out byte major, out byte minor )
    {
      major = 0;
      minor = 0;
      try
      {
        CmAccess2 cmAccess = CreateCmAccess2( cmBoxSerial );
        // Same access flags as the network serial listing, so the box is reached through the given
        // server.
        cmAccess.Ctrl |= CmAccess.Option.NoUserLimit;
        cmAccess.Ctrl |= CmAccess.Option.SubSystem;
        cmAccess.Servername = server;

        HCMSysEntry entry = mCmApi.CmAccess2(CmAccessOption.NO_AUTOOPEN, cmAccess);

        if ( entry == null )
        {
					mLogger.Error( "ReadBoxVersion(): " + mCmApi.CmGetLastErrorText() );
					return false;
				}

				// Get product version
				CmBoxInfo Box = ( CmBoxInfo ) mCmApi.CmGetInfo( entry, CmGetInfoOption.BOX );
        if ( Box != null )
        {
          major = Box.MajorVersion;
          minor = Box.MinorVersion;
          return true;
        }

        mLogger.Error( "ReadBoxVersion_Network(): Empty CmBoxInfo for serial {0}", cmBoxSerial );
      }
      catch ( Exception ex )
      {
        mLogger.Error( "ReadBoxVersion_Network(): {0}", ex.Message );
      }
      return false;
    }

  }
	#region global classes and structures 
	/// <summary>
	/// Classes of systems messages.
	/// </summary>
	[DebuggerDisplay( "{Code} ({Text})" )]
	public class CommonMessage
  {
    #region member
    private int code;
    private string text;
    private string type;
    #endregion

    #region constructor and access
    /// <summary>
    /// Classes of systems messages.
    /// </summary>
    /// <param name="code"> Message code. </param>
    /// <param name="text"> Message text. </param>
    /// <param name="type"> Message type. </param>
    public CommonMessage( int code, string text, string type )
		{
			this.code = code;
			this.text = text;
			this.type = type;
		}

    /// <summary>
    /// Gets or sets the message code.
    /// </summary>
    /// <value> The code. </value>
    public int Code
    {
      get { return code; }
      set { code = value; }
    }

    /// <summary>
    /// Gets or sets the message text.
    /// </summary>
    /// <value> The text. </value>
    public string Text
    {
      get { return text; }
      set { text = value; }
    }

    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value> The type. </value>
    public string Type
    {
      get { return type; }
      set { type = value; }
    }
    #endregion
  }


  /// <summary>
  /// Contains operation locks.
  /// </summary>
  public sealed class DongleOperationsLock
  {
    private static string LockFileFolderPath
    {
      get
      {
        // The lock lives under the common documents folder, so every user and process on the
        // machine sees the same file.
        string folderPath = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.CommonDocuments ), "License Center" );
        return folderPath;
      }
    }
    private static string LockFilePath
    {
      get
      {
        string filePath = Path.Combine( LockFileFolderPath, "Dongle.lock" );
        return filePath;
      }
    }

    /// <summary>
    /// Lock dongle access for current process. Use <seealso cref="DongleOperationsLock.Unlock"/> to release the lock for other processes.
    /// </summary>
    public static bool Lock()
    {
      int myPid;
      // If no process ID can be obtained, the lock is reported as acquired without writing a file.
      int? pid = System.Diagnostics.Process.GetCurrentProcess()?.Id;
      if ( pid != null )
        myPid = ( int ) pid;
      else
        return true;

      // The lock file holds only the owner's process ID. If the file is missing or cannot be
      // loaded, the caller takes the lock.
      LockObject lockObject = landaRex.SerializableBase.LoadFromFile<LockObject>( LockFilePath );
      if ( lockObject != null )
      {
        // It's me, OK
        if ( myPid == lockObject.ProcessId )
          return true;
        else
        // Check if process of dongle lock is running
        try
        {
          // GetProcessById throws when no process with that ID runs. Reaching the next line
          // therefore means the owner is alive.
          Process.GetProcessById( lockObject.ProcessId );

          // Process is running otherwise an exception would've already thrown.
          return false;
        }
        catch { /* ignore */ }
      }

      // Create own process lock
      LockObject myLockObject = new LockObject( myPid );
      // The file is written without checking for a competing writer. Two processes that both pass
      // the checks can each believe they hold the lock.
      myLockObject.SaveAs( LockFilePath );

      return true;
    }

    /// <summary>
    /// Unlock dongle operation lock.
    /// </summary>
    public static void Unlock()
    {
      try
      {
        // Deletes the file whoever owns it. File.Delete does nothing when the file is absent, and
        // other errors are swallowed.
        File.Delete( LockFilePath );
      }
      catch { /* ignore */ }
    }

    /// <summary>
    /// Data structure for dongle locking
    /// </summary>
    [DebuggerDisplay( "ProcessId: {ProcessId}" )]
    public class LockObject : landaRex.SerializableBase
		{
      /// <summary>
      /// Constructor
      /// </summary>
      public LockObject(int processId)
      {
        ProcessId = processId;
      }

      /// <summary>
      /// Kept private so that outside code has to supply a process ID when creating a lock object.
      /// </summary>
      private LockObject() { /* kill constructor */ }

      /// <summary>
      /// Windows process identification.
      /// </summary>
      public int ProcessId { get; set; }
		}
  }

  /// <summary>
  /// Globally export variables.
  /// </summary>
  public class Globals
  {
    private static bool mCloseLock;

    /// <summary>
    /// Firmcode of CodeMeterTools.
    /// <para>Alias: Mandant</para>
    /// <para>Macro: FM_FIRMCODE</para>
    /// </summary>
    public static uint FM_FirmCode
    {
      get
      {
        object object_FirmCode = System.Configuration.ConfigurationManager.AppSettings["FirmCode"];
        if ( object_FirmCode != null )
        {
          // A missing or non-numeric FirmCode setting falls back to the built-in default below.
          if ( object_FirmCode is string && uint.TryParse( (object_FirmCode as string), out uint res ) )
            return res;
        }

        return 102339;
      }
    }

    /// <summary>
    /// FeatureCode of CodeMeterTools for L3 Product Code,
    /// </summary>
    public static uint FM_FeatureCode
    {
      // Only bit 31 is set, 0x80000000 = 2147483648.
      get { return 0x80000000; }  // FM_FEATURECODE once 2147483648
    }

    /// <summary>
    /// General maximum attempts for web requests.
    /// </summary>
    public static int WebRequest_MaxRetries
    {
      get
      {
        object object_MaxWebReqRetries = System.Configuration.ConfigurationManager.AppSettings["MaxWebReqRetries"];
        if ( object_MaxWebReqRetries != null )
        {
          // A missing or non-numeric setting gives 5 attempts. A configured value is used as it
          // is, including 0 or negatives.
          if ( object_MaxWebReqRetries is string && int.TryParse( (object_MaxWebReqRetries as string), out int res ) )
            return res;
        }

        return 5;
      }
    }

    /// <summary>
    /// General sleep time in milliseconds between failed web request attempts.
    /// </summary>
    public static int WebRequest_RetrySleepMillSec
    {
      get
      {
        object object_RetrySleepMillSec = System.Configuration.ConfigurationManager.AppSettings["RetrySleepMillSec"];
        if ( object_RetrySleepMillSec != null )
        {
          // A missing or non-numeric setting gives 1500 ms between attempts.
          if ( object_RetrySleepMillSec is string && int.TryParse( (object_RetrySleepMillSec as string), out int res ) )
            return res;
        }

        return 1500;
      }
    }

    /// <summary>
    /// Lock close window condition.
    /// </summary>
    public static bool CloseLock 
    { 
      get
      {
        return mCloseLock;
      }
      set
      {
        // Every change is written to the trace output, so lock and unlock pairs can be followed
        // there.
        mCloseLock = value;
        Trace.WriteLine( string.Format("CloseLock = {0}", value) );
      }
    }
  }

  #region
  /// <summary>
  /// Json response information of activation URL.
  /// </summary>
  /// <remarks>
  /// Similar to <seealso cref="JsonLicensingSystem"/>.
  /// </remarks>
  public class JsonActivation
	{
		/// <summary>
		/// Activation identification
		/// </summary>
		public int ActivationId;
    /// <summary>
    /// WibuCmAct status, OPEN or CLOSED
    /// </summary>
    public string ActivationStatus;
    /// <summary>
    /// CodeMeter dongle serial
    /// </summary>
    public string CmBoxSerial;
    /// <summary>
    /// Some string
    /// </summary>
    public string Comment;
    /// <summary>
    /// Firmcode
    /// </summary>
    public long FirmCode;
    /// <summary>
    /// The activation date
    /// </summary>
    public string ActivationDate;
    /// <summary>
    /// CodeMeter here: CmAct
    /// </summary>
    public string Kind;
	}

  /// <summary>
  /// Json reponse activation URLs
  /// </summary>
  /// <remarks>
  /// Similar to <seealso cref="JsonLicensingSystem"/>.
  /// </remarks>
  public class JsonActivationScheme
	{
    /// <summary>
    /// e.g. local dongle
    /// </summary>
    public string Name;
    /// <summary>
    /// CodeMeter CmAct URL
    /// </summary>
		public string CmActId;
		/// <summary>
		/// HTTP
    /// </summary>
		public string ActivationMethod;
		/// <summary>
		/// e.g. Windows
    /// </summary>
		public string[] OperatingSystem;
	}

  /// <summary>
  /// Response of "ConfirmLicenseUpdate.aspx".
  /// </summary>
  public class JsonConfirmLicenseUpdate : JsonMessage
  {
    /// <summary>
    /// Content information.
    /// </summary>
    public JsonConfirmLicenseUpdateResult Result;
  }

  /// <summary>
  /// Response of "ConfirmLicenseUpdate.aspx", content.
  /// </summary>
  public class JsonConfirmLicenseUpdateResult
  {
    /// <summary>
    /// Indicator about status of success.
    /// </summary>
    public bool Status;
  }

  /// <summary>
  /// Response of "GetLicenses.aspx".
  /// </summary>
  public class JsonGetLicenses : JsonMessage
  {
    /// <summary>
    /// Content information.
    /// </summary>
    public JsonGetLicensesResult Result;
  }

  /// <summary>
  /// Response of "GetLicenses.aspx", content.
  /// </summary>
  public class JsonGetLicensesResult
  {
    /// <summary>
    /// Context for update
    /// <para>Refference: wupc.ini, sections [<seealso cref="CMTools.WUPC_Localhost"/>] and [<seealso cref="CMTools.WUPC_Server"/>]. </para>
    /// </summary>
    public string UpdateContext;
    /// <summary>
    /// MD5 hash pattern.
    /// </summary>
    public string Md5;
    /// <summary>
    /// Length.
    /// </summary>
    public uint Length;
  }

  /// <summary>
  /// Response of "GetTicketingInformation.aspx".
  /// </summary>
	public class JsonGetTicketInformation : JsonMessage
  {
    /// <summary>
    /// Content information.
    /// </summary>
    public JsonGetTicketInformationResult Result;
  }

  /// <summary>
  /// Response of "GetTicketingInformation.aspx", content.
  /// </summary>
	public class JsonGetTicketInformationResult
	{
    /// <summary>
    /// Ticket identification.
    /// </summary>
    public string TicketIdentification;
    /// <summary>
    /// Customer identification.
    /// </summary>
    public string CustomerIdentification;
    /// <summary>
    /// Client identification.
    /// </summary>
    public string ClientIdentification;
    /// <summary>
    /// Creation date/ time of ticket.
    /// </summary>
    public string CreationDate;
    /// <summary>
    /// Update status.
    /// </summary>
    public bool TempBlocked;
    /// <summary>
    /// order identificaion of ticket.
    /// </summary>
    public string OrderIdentification;
    /// <summary>
    /// order id of ticket.
    /// </summary>
    public long OrderId;
    /// <summary>
    /// Ticket license information.
    /// </summary>
    public JsonTicketLicense[] TicketLicense;
    /// <summary>
    /// Count the number of ticket licences.
    /// </summary>
    public int TicketLicenseCount;
  }

  /// <summary>
  /// response CmIac
  /// </summary>
  /// <remarks>
  /// Similar to <seealso cref="JsonActivation"/> and <seealso cref="JsonActivationScheme"/>.
  /// </remarks>
  public class JsonLicensingSystem
	{
		/// <summary>
		/// e.g. Dongle
    /// </summary>
		public int Id;
		/// <summary>
		/// e.g. Internet
    /// </summary>
		public string Name;
		/// <summary>
    /// <see cref="Globals.FM_FirmCode"/>
    /// </summary>
		public uint FirmCode;
    /// <summary>
    /// e.g. 2
    /// </summary>
    public int ActivationCountMax;
		/// <summary>
		/// unknown
    /// </summary>
		public string TelephoneId;
		/// <summary>
    /// e.g. 0
    /// </summary>
		public int ActivationCountCurrent;
		/// <summary>
		/// response <seealso cref="JsonActivationScheme"/><para />
		/// response for is e.g. "ActivationScheme":[{"Name":"CM-Dongle - offline","CmActId":"http://localhost:22351/CmActLicense/CmACTLicenseService.asmx"},{"Name":"CM-Dongle - Server","CmActId":"http://localhost:22352/CmActLicense/CmACTLicenseService.asmx","ActivationMethod":"WebAccess","OperatingSystem":["Windows","Linux"]}]
		/// </summary>
		public JsonActivationScheme[] ActivationScheme;
		/// <summary>
    /// e.g. "true"/ "false"
    /// </summary>
    public string CanBeActivated;
	}

  /// <summary>
  /// Json return message.
  /// </summary>
  /// <remarks>
  /// Example: { "ReturnMessage":{ "ReturnCode":0, "ErrorText":"No License Server organization unit defined for this client." }}
  /// </remarks>
  public class JsonMessage
  {
      /// <summary>
      /// Message of return informations.
      /// </summary>
      public JsonReturnMessage ReturnMessage;
  }

  /// <summary>
  /// Direct response of "GetLicenses.aspx".
  /// </summary>
  public class JsonReturnLicenses : JsonMessage
  {
    /// <summary>
    /// Content information.
    /// </summary>
    public JsonReturnLicensesResult Result;
  }

  /// <summary>
  /// Direct response of "GetLicenses.aspx", content.
  /// </summary>
  public class JsonReturnLicensesResult
  {
    /// <summary>
    /// Update context.
    /// </summary>
    public string UpdateContext;
    /// <summary>
    /// Length.
    /// </summary>
    public uint Length;
    /// <summary>
    /// MD5 hash pattern.
    /// </summary>
    public string Md5;
  }

  /// <summary>
  /// Informations of JSON return.
  /// </summary>
  public class JsonReturnMessage
  {
    /// <summary>
    /// Return code.
    /// </summary>
    public int ReturnCode;
    /// <summary>
    /// Error text.
    /// </summary>
    public string ErrorText;
    /// <summary>
    /// e.g. Test for license server access
    /// </summary>
    public string Application;
    /// <summary>
    /// e.g. GetInformation
    /// </summary>
    public string Function;
    /// <summary>
    /// 6.0.160
    /// </summary>
    public string Version;
  }
  #endregion
  #endregion
}
