/*
 * Builds and verifies license strings tied to this machine's network adapter address. Each string
 * is built the same way: characters are mapped through a 36-character table and rotated by an
 * offset, the string is reversed and half-rotated, and a marker character goes in front and a
 * one-character parity checksum at the end. Decoding undoes these steps in the opposite order. A
 * serial code carries the product code and the address. GetKey and GetOptionKey decode the serial
 * held in SerialCode and re-encode it with an expiration month, and CheckKey and CheckOptionKey
 * undo that encoding and compare the result with the local machine. Callers set ProductsCode,
 * SerialCode and Shift first; the check methods write ExpirationDate back.
 */
using System;
using System.Management;
using System.Text;
using System.IO;
using System.Net;

namespace SYRALIO
{
	/// <summary>
	/// ライセンスキー
	/// </summary>
	public class LicenseKey
	{
		#region プライベート変数
		/// <summary>
		/// Filled from a decoded serial by GetKey, GetOptionKey and CheckKey.
		/// </summary>
		private string	m_MacAddress;		// MACアドレス
		/// <summary>
		/// Alphabet built by Initialize. A character's index here is both its rotation position and
		/// its checksum weight.
		/// </summary>
		private char[]	m_C = null;			// 変換表
		// 製品コード
		private string	m_ProductsCode = string.Empty;	
		// シリアルコード
		private string	m_SerialCode = string.Empty;	
		// オフラインコード
		private string	m_OfflineCode = string.Empty;	
		// 有効期限
		private DateTime	m_ExpirationDate = new DateTime( 2000,1,1 );
		// シフト値
		private int		m_Shift = 0;			
		// オフラインシフト値
		private int		m_OfflineShift = 28;
		#endregion


		public LicenseKey()
		{
			// Must run before anything else, because GetShift and GetCheckSum search m_C.
			Initialize();
		}

		#region プロパティ

		// 製品コード
		public string ProductsCode
		{
			get{ return m_ProductsCode; }
			set{ m_ProductsCode = value; }
		}
		// シリアルコード
		public string SerialCode
		{
			get{ return m_SerialCode; }
			set{ m_SerialCode = value; }
		}
		// オフラインコード
		public string OfflineCode
		{
			get{ return m_OfflineCode; }
			set{ m_OfflineCode = value; }
		}
		public string MacAddress
		{
			get{ return m_MacAddress; }
			set{ m_MacAddress = value; }
		}
		public DateTime ExpirationDate
		{
			get{ return m_ExpirationDate; }
			set{ m_ExpirationDate = value; }
		}	
		/// <summary>
		/// Generation and checking must use the same value; GetOptionKey and CheckOptionKey
		/// overwrite it from the option code.
		/// </summary>
		public int Shift
		{
			get{ return m_Shift; }
			set{ m_Shift = value; }
		}	
		#endregion

		#region シリアルコード

		/// <summary>
		/// シリアルコード作成(ｱﾌﾟﾘｹｰｼｮﾝ起動時)
		/// </summary>
		public string GetSerialCode()
		{
			try
			{
				// MACアドレスを取得
				string mac = GetMacAddress();
				// Empty means no adapter was found and no valid offline code applied, or the
				// lookup threw.
				if( mac == string.Empty )
				{
					string mess = 
						"LANｱﾀﾞﾌﾟﾀが見つかりません。本ｱﾌﾟﾘｹｰｼｮﾝはLAN環境を必要とするため、\n"
						+ "ｱﾌﾟﾘｹｰｼｮﾝを起動できません。";
					throw new ApplicationException( mess );
				}
				// 現在時分取得(00-59)
				string strMin = DateTime.Now.Minute.ToString("00").Substring(1);
				int min = Convert.ToInt32( strMin );
				// Zero becomes 10, so the shift is 1 to 10; every decoder applies the same
				// mapping.
				if( min == 0 ) min = 10;
						
				// チェックサム取得
				string checkSum = GetCheckSum( mac );

				string s1, s2, s3;
				// Decoders split the product back out as its first three plus last three
				// characters, so the round trip holds for six-character product codes. Shorter
				// codes throw here.
				s1 = m_ProductsCode.Substring( 0, 3 );
				s2 = mac;
				s3 = m_ProductsCode.Substring( 3 );

				// The address sits inside the product code; decoders treat everything except the
				// three outer characters on each side as the address.
				s1 = s1 + s2 + s3;
				// 1文字ﾊﾟﾁ変換
				char[] ca = s1.ToCharArray();
				for( int ii = 0; ii < ca.Length; ii++ )
				{
					// Example with shift 3: 'Z' (index 35) becomes 38, wraps to 2, giving '2'.
					ca[ii] = GetShift( ca[ii], min );
				}
				// 文字列に戻す
				string key = new string( ca );
						
				// 文字列を反転
				string keyReverse = GetReverse( key );

				// 半分文字列後ﾛｰﾃｰｼｮﾝ
				string keySwap = GetSwap( keyReverse );

				// 現在時を先頭に付加
				key = strMin + keySwap + checkSum;
				// Layout is the shift digit, the encoded body, then the parity of the address. A
				// 12-character address and a 6-character product code give 20 characters.
				return key;
			}
			catch( Exception err )
			{
				// Every failure, including the missing-adapter message, is rethrown as
				// ApplicationException with only the message kept.
				throw new ApplicationException( err.Message );
			}
		}
		#endregion

		#region キー

		/// <summary>
		/// ｷｰ作成
		/// </summary>
		public string GetKey()
		{
			try
			{
				// The serial's first digit is its shift; 0 stands for 10.
				string sc = m_SerialCode.Substring( 0, 1 );
				int sn = Convert.ToInt32( sc );
				if( sn == 0 ) sn = 10;

				// The serial's trailing parity character is carried unchanged to the end of the
				// key.
				string checkSum = m_SerialCode.Substring( m_SerialCode.Length - 1 );
						
				// シリアルコードｦ解析
				string key = m_SerialCode.Substring( 1, m_SerialCode.Length - 2 );
				// 半分文字列後ﾛｰﾃｰｼｮﾝ
				key = GetSwap( key );
				// 文字列を反転
				key = GetReverse( key );

				// 1文字ﾊﾟﾁ変換
				char[] ca = key.ToCharArray();
				// GetSwap and GetReverse are each their own inverse, so swapping, reversing and
				// then shifting by the negative undoes GetSerialCode.
				for( int ii = 0; ii < ca.Length; ii++ )
				{
					ca[ii] = GetShift( ca[ii], -sn );
				}

				// 文字列に戻す
				key = new string( ca );
						
						
				//--------------------------------------
				// MACアドレスを取得
				//--------------------------------------
				m_MacAddress = key.Substring( 3, key.Length -6 );
						
						
				//-------------------------------------------
				// 奇数偶数でシェフト値を変更
				//-------------------------------------------
				string y = "1";
				// Reads the month to encode from ExpirationDate. The six yyyyMM digits are split
				// after the third, so the last year digit travels with the month.
				string y1 = m_ExpirationDate.ToString( "yyyyMM" );
				string s1 = y1.Substring( 0, 3 ) + m_ProductsCode.Substring( 0, 3 );
				string s2 = y1.Substring( 3 ) + m_ProductsCode.Substring( 3 );
				int n = m_Shift;
				// Even years put the two pieces in the opposite order and add the serial shift;
				// CheckKey tells the cases apart by the leading "0" or "1".
				if( m_ExpirationDate.Year % 2 == 0 )
				{
					y = "0";
					s1 = y1.Substring( 3 ) + m_ProductsCode.Substring( 3 );
					s2 = y1.Substring( 0, 3 ) + m_ProductsCode.Substring( 0, 3 );
					n = m_Shift + sn;
				}
						
				//--------------------------------------
				// キー作成
				//--------------------------------------
				string s3;
				// Six characters, the address, six characters: CheckKey depends on these fixed
				// six-character ends.
				s3 = s1 + m_MacAddress + s2;

				// ｼﾌﾄ値で更に変換
				ca = s3.ToCharArray();
				for( int ii = 0; ii < ca.Length; ii++ )
				{
					ca[ii] = GetShift( ca[ii], n );
				}

				// 文字列に戻す
				key = new string( ca );
						
				// 文字列を反転
				key = GetReverse( key );
				// 半分文字列後ﾛｰﾃｰｼｮﾝ
				key = GetSwap( key );
						
				// 奇数偶数情報を先頭に付加
				key = y + key + checkSum;
				// Result is the parity marker, the encoded body, then the serial's checksum.
				return key;
			}
			catch( Exception err )
			{
				throw new ApplicationException( err.Message );
			}
		}

		/// <summary>
		/// オプションキー作成
		/// </summary>
		public string GetOptionKey( string optionCode )
		{
			try
			{
				// optionCodeから製品コードを取得
				string t = optionCode.Substring( 3, 3 );
				// モードを取得
				string mode = optionCode.Substring( 6, 1 );
				// シフト量を取得
				m_Shift = Convert.ToInt32( optionCode.Substring( 7 ) );
						
				// シリアルコードから使用PCのMACアドレスの長さを取得
				string temp = m_SerialCode.Substring( 0, 1 );
				int n = Convert.ToInt32( temp );
				if( n == 0 ) n = 10;
						
				string checkSum = m_SerialCode.Substring( m_SerialCode.Length - 1 );
						
				// シリアルコードを解析
				string sKey = m_SerialCode.Substring( 1, m_SerialCode.Length - 2 );
				// 半分文字列後ﾛｰﾃｰｼｮﾝ
				sKey = GetSwap( sKey );
				// 文字列を反転
				sKey = GetReverse( sKey );

				// 1文字ﾊﾟﾁ変換
				char[] ca = sKey.ToCharArray();
				for( int ii = 0; ii < ca.Length; ii++ )
				{
					ca[ii] = GetShift( ca[ii], -n );
				}
						
				// 文字列に戻す
				sKey = new string( ca );

				//--------------------------------------
				// MACアドレスを取得
				//--------------------------------------
				m_MacAddress = sKey.Substring( 3, sKey.Length -6 );
						
				ca = m_MacAddress.ToCharArray();
				StringBuilder sb = new StringBuilder();
				for( int ii = 0; ii < ca.Length; ii++ )
				{
					// Keeps every other address character: an even serial digit (including 0)
					// keeps positions 0, 2, 4 and so on, an odd one keeps 1, 3, 5. A 12-character
					// address gives 6.
					if( Convert.ToInt32( temp ) % 2 == 0 )
					{
						if( ii % 2 == 0 ) sb.Append( ca[ii] );
					}
					else
					{
						if( ii % 2 != 0 ) sb.Append( ca[ii] );
					}
				}
						
				//--------------------------------------
				// 製品コード作成
				//--------------------------------------
				// 前6桁作成
				string mac = sb.ToString();
				string y1 = m_ExpirationDate.ToString( "yyyyMM" );
				// The code is inserted after the first three year digits, giving nine characters;
				// CheckOptionKey reads them back at offset 3.
				y1 = y1.Substring(0, 3) +  t + y1.Substring(3);
				// With a 6-character sample this is 3 + 9 + 3 = 15 characters.
				string s3 = mac.Substring( 0, 3 ) + y1 + mac.Substring( 3 );
						
				sKey = "0";
				int shift = m_Shift + n;
				// The marker is the reverse of GetKey's: odd years get "0" plus the serial shift.
				// CheckOptionKey adds the serial shift only for "0".
				if( m_ExpirationDate.Year % 2 == 0 )
				{
					sKey = "1";
					shift = m_Shift;
				}
						
						
				// ｼﾌﾄ値で更に変換
				ca = s3.ToCharArray();
				for( int ii = 0; ii < ca.Length; ii++ )
				{
					ca[ii] = GetShift( ca[ii], shift );
				}

				// 文字列に戻す
				string prodCode = new string( ca );

				// 一時的にﾓｰﾄﾞﾁｪｯｸ
				if( mode == "1" || mode == "3" )
					prodCode = GetSwap( prodCode );

				// 一時的にﾓｰﾄﾞﾁｪｯｸ
				if( mode == "2" || mode == "3" )
					prodCode = GetReverse( prodCode );

				// 奇数偶数情報を先頭に付加
				prodCode = sKey + prodCode + checkSum;
				// For a 12-character address the key is 1 + 15 + 1 = 17 characters.
				return prodCode;
			}
			catch( Exception err )
			{
				throw new ApplicationException( err.Message );
			}
		}

		#endregion

		#region オフラインコード

		/// <summary>
		/// オフラインコード作成
		/// </summary>
		public string GetOfflineCode()
		{
			string mac = GetMacAddress( m_SerialCode );
			string checkSum = GetCheckSum( mac );

			// 1文字ﾊﾟﾁ変換
			char[] ca = mac.ToCharArray();
			for( int ii = 0; ii < ca.Length; ii++ )
			{
				// A fixed shift that does not depend on the serial digit, so GetMacAddress() can
				// undo it without a serial.
				ca[ii] = GetShift( ca[ii], m_OfflineShift );
			}

			// 文字列に戻す
			string key = new string( ca );
					
			// 半分文字列後ﾛｰﾃｰｼｮﾝ
			key = GetSwap( key );
					
			// Here the parity comes first. A 12-character address gives the 13 characters that
			// GetMacAddress() expects.
			key = checkSum + key;
					
			return key;
		}

		#endregion

		#region 照合

		/// <summary>
		/// シリアルコード照合
		/// </summary>
		public bool CheckSerialCode( string serialCode )
		{
			try
			{
				string temp = serialCode.Substring( 0, 1 );
				int n = Convert.ToInt32( temp );
				if( n == 0 ) n = 10;
						
				string checkSum = serialCode.Substring( serialCode.Length - 1 );
						
				// シリアルコードｦ解析
				string key = serialCode.Substring( 1, serialCode.Length - 2);
						
				// 半分文字列後ﾛｰﾃｰｼｮﾝ
				string key1 = GetSwap( key );
				// 文字列を反転
				string key2 = GetReverse( key1 );

				// 1文字ﾊﾟﾁ変換
				char[] ca = key2.ToCharArray();
				for( int ii = 0; ii < ca.Length; ii++ )
				{
					ca[ii] = GetShift( ca[ii], -n );
				}

				// 文字列に戻す
				string key3 = new string( ca );

				//--------------------------------------
				// 製品コードを取得
				//--------------------------------------
				string prodCode = key3.Substring( 0,3 ) + key3.Substring(key3.Length - 3);
						
				//--------------------------------------
				// MACアドレスを取得
				//--------------------------------------
				string mac = key3.Substring( 3, key3.Length -6 );

				// The parity is checked against the address inside the serial, not against this
				// machine.
				if( checkSum != GetCheckSum( mac ) )
					return false;
				// The serial's product code must equal ProductsCode.
				if( prodCode != m_ProductsCode )
					return false;
			}
			catch
			{
				// Any exception, such as a short string or a non-digit first character, rejects
				// the serial.
				return false;
			}
			return true;
		}
				

		/// <summary>
		/// キー照合
		/// </summary>
		public bool CheckKey( string key )
		{
			try
			{
				// シリアルコードから使用PCのMACアドレスの長さを取得
				string temp = m_SerialCode.Substring( 0, 1 );
				int n = Convert.ToInt32( temp );
				if( n == 0 ) n = 10;

				// -----------------------------------------
				// 奇数偶数情報でシェフト値を変更
				// -----------------------------------------
				string sKey = key.Substring( 0, 1 );

				int shift = m_Shift;
				if( sKey == "0" ) shift = m_Shift + n;
						
				string checkSum = key.Substring( key.Length - 1 );
						
				// キーｦ解析
				string strKey = key.Substring( 1, key.Length - 2 );

				//----------------------------
				// 割数偶数でﾛｰﾃｰｼｮﾝ
				// ﾊﾟﾁンへ網
				//----------------------------
				// 1文字ﾊﾟﾁ変換
				string str1 = GetSwap( strKey );
				// Swapping, then reversing, then shifting negatively undoes GetKey's shift,
				// reverse and swap.
				string str2 = GetReverse( str1 );
				char[] ca = str2.ToCharArray();
				for( int ii = 0; ii < ca.Length; ii++ )
				{
					ca[ii] = GetShift( ca[ii], -shift );
				}

				// 文字列に戻す
				str2 = new string( ca );

				//--------------------------------------
				// 半分にﾛｰﾃｰｼｮﾝ
				//--------------------------------------
				string str5 = str2.Substring( 0, 6 );
				// The decoded text is six characters, the address, six characters; fewer than
				// twelve characters throws and gives false.
				string str6 = str2.Substring( str2.Length - 6 );
				string str7 = str2.Substring( 6, str2.Length - 12 );

				//--------------------------------------
				// 製品コード作成
				//--------------------------------------
				// 初期化
				string str8 = str5.Substring( 0, 3 ) + str6.Substring( 0, 3 );
				// Marker "0" swapped the pieces in GetKey, so they are swapped back below. Either
				// way str8 becomes yyyyMM and str9 the product code.
				string str9 = str5.Substring( 3 ) + str6.Substring( 3 );


				if( sKey == "0" )	// 偶数
				{
					str8 = str6.Substring( 0, 3 ) + str5.Substring( 0, 3 );
					str9 = str6.Substring( 3 ) + str5.Substring( 3 );
				}

				//--------------------------------------
				// チェック
				//--------------------------------------
				if( checkSum != GetCheckSum( str7 ) )
					return false;
				// The key must carry the address GetMacAddress() returns now, which may be the
				// offline substitute.
				if( str7 != GetMacAddress() )
					return false;
				if( str9 != m_ProductsCode )
					return false;

				// 期限ﾁｪｯｸ
				int year = 0;
				int month = 0;
				// IsNumeric screens out text that Convert.ToInt32 would reject, and year and month
				// are then range-checked.
				if( Microsoft.VisualBasic.Information.IsNumeric( str8 ) )
				{
					year = Convert.ToInt32( str8.Substring( 0, 4) );
					month = Convert.ToInt32( str8.Substring(4) );
					if( !(year >= 2000 && year <= 2100 && month >= 1 && month <= 12) )
						return false;
				}
				else
				{
					return false;
				}
						
				//---------------------------------------
				// MACアドレスを取得
				//---------------------------------------
				m_MacAddress = str7;
				// 期限確認
				m_ExpirationDate = new DateTime( year, month, 1 );
				// Expiration is the last day of the encoded month: the first of the month, plus
				// one month, minus one day.
				m_ExpirationDate = m_ExpirationDate.AddMonths(1).AddDays( -1);
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Verifies a GetOptionKey result against the option code, the SerialCode digit and this
		/// machine's address. On success it sets ExpirationDate but leaves MacAddress unchanged.
		/// </summary>
		public bool CheckOptionKey( string optionCode, string key )
		{
			try
			{
				// optionCodeから製品コードを取得
				string t = optionCode.Substring( 3, 3 );

				// モードを取得
				string mode = optionCode.Substring( 6, 1 );
				// シフト量を取得
				m_Shift = Convert.ToInt32( optionCode.Substring( 7 ) );

				// -----------------------------------------
				// シリアルコードから使用PCのMACアドレスの長さを取得
				// -----------------------------------------
				string temp = m_SerialCode.Substring( 0, 1 );
				int n = Convert.ToInt32( temp );
				if( n == 0 ) n = 10;
						
				// -----------------------------------------
				// 奇数偶数情報でシェフト値を変更
				// -----------------------------------------
				string sKey = key.Substring( 0, 1 );
				int shift = m_Shift;
				// Same rule as GetOptionKey: marker "0" adds the serial shift.
				if( sKey == "0" ) shift = m_Shift + n;
						
				string checkSum = key.Substring( key.Length - 1 );
						
				// キーｦ解析
				string strKey = key.Substring( 1, key.Length - 2 );
				// 一時的にﾓｰﾄﾞﾁｪｯｸ
				if( mode == "2" || mode == "3" )
					strKey = GetReverse( strKey );

				// 一時的にﾓｰﾄﾞﾁｪｯｸ
				if( mode == "1" || mode == "3" )
					strKey = GetSwap( strKey );

				//----------------------------
				// 割数偶数でﾛｰﾃｰｼｮﾝ
				// ﾊﾟﾁンへ網
				//----------------------------
				// 1文字ﾊﾟﾁ変換
				char[] ca = strKey.ToCharArray();
				// The reverse is undone before the swap because mode 3 swapped first.
				for( int ii = 0; ii < ca.Length; ii++ )
				{
					ca[ii] = GetShift( ca[ii], -shift );
				}

				// 文字列に戻す
				strKey = new string( ca );


				//--------------------------------------
				// 製品コード作成
				//--------------------------------------
				string str7 = strKey.Substring(3, 9);
				// The middle nine characters are the date-and-code block; the outer three on each
				// side are the sampled address.
				string str8 = strKey.Substring( 0, 3 ) + strKey.Substring( strKey.Length  - 3 );
				// 期限取得
				string dummy = str7.Substring( 0, 3 );
				// The first and last three characters of the block rebuild yyyyMM, and the middle
				// three are the option's code.
				string str9 = dummy + str7.Substring( str7.Length - 3 );

				string str10 = str7.Substring( 3, 3 );



				//--------------------------------------
				// MACアドレスを取得
				//--------------------------------------
				char[] macs = GetMacAddress().ToCharArray();
				StringBuilder sb = new StringBuilder();
				for( int ii = 0; ii < macs.Length; ii++ )
				{
					// Samples the local address the same way GetOptionKey sampled the serial's
					// address.
					if( Convert.ToInt32( temp ) % 2 == 0 )
					{
						if( ii % 2 == 0 ) sb.Append( macs[ii] );
					}
					else
					{
						if( ii % 2 != 0 ) sb.Append( macs[ii] );
					}
				}

				//--------------------------------------
				// チェック
				//--------------------------------------
				if( checkSum != GetCheckSum( GetMacAddress() ) )
					return false;
				// The trailing parity was just compared with this machine's full address; the
				// sampled characters must match as well.
				if( sb.ToString() != str8 )
					return false;
				if( str10 != t )
					return false;

				// 期限ﾁｪｯｸ
				int year = 0;
				int month = 0;
				if( Microsoft.VisualBasic.Information.IsNumeric( str9 ) )
				{
					year = Convert.ToInt32( str9.Substring(0, 4) );
					month = Convert.ToInt32( str9.Substring(4) );
					if( !(year >= 2000 && year <= 2100 && month >= 1 && month <= 12) )
						return false;
				}
				else
				{
					return false;
				}
						
				// 期限確認
				m_ExpirationDate = new DateTime( year, month, 1 );
				// Last day of the month, as in CheckKey.
				m_ExpirationDate = m_ExpirationDate.AddMonths(1).AddDays( -1);
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// シリアルコードから製品コードを求める
		/// </summary>
		public string GetProductsCode( string sc )
		{
			try
			{
				// Decodes like CheckSerialCode, but returns empty instead of throwing.
				string temp = sc.Substring( 0, 1 );
				int n = Convert.ToInt32( temp );
				if( n == 0 ) n = 10;
						
				// シリアルコードｦ解析
				string key = sc.Substring( 1, sc.Length - 2);
						
				// 半分文字列後ﾛｰﾃｰｼｮﾝ
				string key1 = GetSwap( key );
				// 文字列を反転
				string key2 = GetReverse( key1 );

				// 1文字ﾊﾟﾁ変換
				char[] ca = key2.ToCharArray();
				for( int ii = 0; ii < ca.Length; ii++ )
				{
					ca[ii] = GetShift( ca[ii], -n );
				}

				// 文字列に戻す
				string key3 = new string( ca );

				//--------------------------------------
				// 製品コードを取得
				//--------------------------------------
				string prodCode = key3.Substring( 0,3 ) + key3.Substring(key3.Length - 3);
				return prodCode;
			}
			catch
			{
				return string.Empty;
			}
				
		}
		/// <summary>
		/// MACアドレス取得
		/// </summary>
		public string GetMacAddress()
		{
			try
			{
				// Takes the first IP-enabled adapter that reports a MAC address.
				string q = "SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled=TRUE";
				ManagementObjectSearcher searcher = new ManagementObjectSearcher( q );
				string mac = string.Empty;
				string name = string.Empty;
				foreach( ManagementObject mo in searcher.Get() )
				{
					if( mo["MACAddress"] != null )
					{
						mac = mo["MACAddress"].ToString();
						break;
					}
				}
				// Stripping colons and uppercasing keeps every character in the table. If no
				// adapter matched, mac is still empty and may be replaced below.
				mac = mac.Replace(":", string.Empty).ToUpper();

				// 接続を確認
				if( !IsInternetConnected() )
				{
					// The offline substitute applies only when the reachability probe fails and
					// OfflineCode has GetOfflineCode's 13-character form; a parity mismatch keeps
					// the real address.
					if( m_OfflineCode.Length == 13 )
					{
						string offCode = m_OfflineCode;
						string checkSum = offCode.Substring( 0, 1 );
						offCode = offCode.Substring( 1 );
						// Swapping again restores the shifted address.
						offCode = GetSwap( offCode );

						char[] ca = offCode.ToCharArray();
						for( int ii = 0; ii < ca.Length; ii++ )
						{
							ca[ii] = GetShift( ca[ii], -m_OfflineShift );
						}

						offCode = new string( ca );
						if( GetCheckSum( offCode ) == checkSum )
							mac = offCode;
					}
				}
				return mac;
			}
			catch
			{
				// Any exception gives empty, which GetSerialCode treats as no adapter.
				return string.Empty;
			}
		}

		/// <summary>
		/// シリアルコードかMACアドレス取得
		/// </summary>
		public string GetMacAddress( string serialCode )
		{
			try
			{
				// Decodes a serial and returns its middle part; any parse failure returns empty.
				string temp = serialCode.Substring( 0, 1 );
				int n = Convert.ToInt32( temp );
				if( n == 0 ) n = 10;
						
				// シリアルコードｦ解析
				string key = serialCode.Substring( 1, serialCode.Length - 2);
						
				// 半分文字列後ﾛｰﾃｰｼｮﾝ
				string key1 = GetSwap( key );
				// 文字列を反転
				string key2 = GetReverse( key1 );

				// 1文字ﾊﾟﾁ変換
				char[] ca = key2.ToCharArray();
				for( int ii = 0; ii < ca.Length; ii++ )
				{
					ca[ii] = GetShift( ca[ii], -n );
				}

				// 文字列に戻す
				string key3 = new string( ca );

				//--------------------------------------
				// MACアドレスを取得
				//--------------------------------------
				return key3.Substring( 3, key3.Length - 6 );
			}
			catch
			{
				return string.Empty;
			}
		}
		#endregion
		/// <summary>
		/// 初期化
		/// </summary>
		private void Initialize()
		{
			// Digits come first, then A–Z.
			m_C = new char[36];

			m_C[0]="0"[0];
			m_C[1]="1"[0];
			m_C[2]="2"[0];
			m_C[3]="3"[0];
			m_C[4]="4"[0];
			m_C[5]="5"[0];
			m_C[6]="6"[0];
			m_C[7]="7"[0];
			m_C[8]="8"[0];
			m_C[9]="9"[0];
			m_C[10]="A"[0];
			m_C[11]="B"[0];
			m_C[12]="C"[0];
			m_C[13]="D"[0];
			m_C[14]="E"[0];
			m_C[15]="F"[0];
			m_C[16]="G"[0];
			m_C[17]="H"[0];
			m_C[18]="I"[0];
			m_C[19]="J"[0];
			m_C[20]="K"[0];
			m_C[21]="L"[0];
			m_C[22]="M"[0];
			m_C[23]="N"[0];
			m_C[24]="O"[0];
			m_C[25]="P"[0];
			m_C[26]="Q"[0];
			m_C[27]="R"[0];
			m_C[28]="S"[0];
			m_C[29]="T"[0];
			m_C[30]="U"[0];
			m_C[31]="V"[0];
			m_C[32]="W"[0];
			m_C[33]="X"[0];
			m_C[34]="Y"[0];
			m_C[35]="Z"[0];
		}

		
		/// <summary>
		/// チェックサム取得
		/// </summary>
		private string GetCheckSum( string s )
		{
			// Sums the table indexes and keeps only the parity. Example "A1": 10 + 1 = 11, odd, so
			// "1". Characters missing from the table add nothing.
			int n = 0;		// 合計値
			s = s.ToUpper();
					
			// 文字を配列に格納
			char[] ca = s.ToCharArray();
					
			for( int ii = 0; ii < ca.Length; ii++ )
			{
				for( int jj = 0; jj < m_C.Length; jj++ )
				{
					if( ca[ii] == m_C[jj] )
					{
						n = n + jj;
						break;
					}
				}
			}

			if( (n % 2) != 0 ) return "1";
			else  return "0";
		}

		// 変換(ｼﾌﾄ)
		private char GetShift( char c, int n )
		{
			// Example with shift -3 on '1': 1 - 3 = -2, wraps to 34, giving 'Y'. A character
			// missing from the table returns '-'.
			for( int ii = 0; ii < m_C.Length; ii++ )
			{
				if( c == m_C[ii] )
				{
					int x = ii + n;
					if( x < 0 ) x = x + m_C.Length;
					if( x > (m_C.Length - 1) ) x = x -  m_C.Length;
					return m_C[x];
				}
			}
			return "-"[0];
		}
		// 文字列を反転
		private string GetReverse( string s )
		{
			char[] ca = s.ToCharArray();
			char[] rev = new char[ca.Length];
					
			for( int ii = 0; ii < rev.Length; ii++ )
			{
				rev[ii] = ca[(ca.Length -1) - ii];
			}
			return new string( rev );
		}

		// 半分にローテーション
		private string GetSwap( string s )
		{
			// Example "ABCDE": pieces "AB", "C", "DE" give "DECAB", and applying it again gives
			// back "ABCDE". An even length just exchanges the halves.
			int n = s.Length / 2;
			string s1 = s.Substring( 0, n );
			string s2 = string.Empty;
			string s3 = s.Substring( n );
			if( s.Length % 2 != 0 )
			{
				s2 = s.Substring( n, 1 );
				s3 = s.Substring( n + 1);
			}
			return s3 + s2 + s1;
		}

		/// <summary>
		/// インターネットの接続の可否
		/// </summary>
		private bool IsInternetConnected()
		{
			string uri = "http://www.yahoo.co.jp/";
			HttpWebRequest req = null;
			HttpWebResponse res = null;
			try
			{
				// A HEAD request to a fixed site. GetResponse throws on timeouts and error
				// statuses, so those count as offline.
				req = (HttpWebRequest)WebRequest.Create( uri );
				req.Method = "HEAD";		// ﾍｯﾀﾞだけ送信

				res = (HttpWebResponse)req.GetResponse();
				Console.WriteLine(res.StatusCode);
				return true;
			}
			catch
			{
				return false;
			}
			finally
			{
				// The response is closed in both the success and failure paths.
				if( res != null ) res.Close();
			}
		}

	}
}
