/*
 * Keeps the trial or licensed state in a record file: 512 bytes, then six Int16 date fields, then
 * an Int64 checksum. LimitCheck is the entry point. When the file is missing, it seeds a remaining
 * count and has UserInfoFileCreate write a new record. Otherwise ReadDate parses the record, sets
 * the licence, date, count and checksum flags, and LimitCheck turns them into a return code. The
 * shared buffer szDateReg and the struct drs carry data between these calls, and CheckVersion
 * reads back the product tag at the start of the buffer.
 */
using System;
using System.IO;
using System.Security;
using System.Windows.Forms;
using System.Threading;

namespace ShopInfoGetter
{
    public class TrialLimit
    {
        //ライセンスキー入力次推しを示すフラグ・true=ライセンスキー入力済み
        private bool nLicenceKey = false;

        //トライアルモードを示すフラグ・true=トライアルモードです。
        private bool nTrialMode = false;

        //ファイルに保存された 日付確認・true=OK
        public bool dtFlg = false;

        /// <summary>
        /// Bare file name here; the constructor prefixes the system folder path unless the test
        /// flag is set.
        /// </summary>
        private string strInfoFile = "WebSigYah.dll";
        public string strInfoFileName = "";

        //判定用日付
        private DateTime TodayDateTime = new DateTime();

        //制限コード構造体
        public DateRegStruct drs = new DateRegStruct();

        //制限日数
        private int nLimitDay = 20;

        //制限日数
        private int nLastCount = 20;

        //残数
        private int nNowLastCount = -1;


        //バージョンの判定をするための文字列
        public string strProduct1 = "sigrakv1000";      //バージョン１用
        /// <summary>
        /// Written at offset 0 by UserInfoFileCreate. CheckVersion reads strProduct1.Length bytes
        /// and compares them with both tags, so the two tags must keep the same length (11).
        /// </summary>
        public string strProduct2 = "sigrakv2000";      //バージョン２用

        private string strUserName = "Trialv";
        private char[] szUserName = new char[128];


        //シリアルコード用
        private string strSerialNo = "hogehogohake_o?";
        /// <summary>
        /// Filled by ReadDate from the 11 serial offsets of the buffer.
        /// </summary>
        public string str_Pub_SerialNo = "";

        //ライセンスキー用
        private string strLicenceKey =      "haraherihorehare?!?";
        /// <summary>
        /// ReadDate compares this with the 19 characters gathered from the key offsets, so only a
        /// 19-character value can ever match and clear the trial flag.
        /// </summary>
        public string strLicenceKeyW = "YOUR_LICENCE_KEY_19";
        public string str_Pub_LicenceKey = "";

        //Byteの保存場所
        private byte[] szDateReg = new byte[512];


        //パリティー・true=OK
        private bool nParity = true;

        //日付情報・true=OK
        private bool nDateTime = true;

        //残数情報使用可能ならtrue
        private bool nRestCount = true;

        //トライアル機能利用可能ならtrue
        private bool nTrialFlg = true;

        //有効期限
        private DateTime dtS = new DateTime();
        private DateTime dtE = new DateTime();

        /// <summary>
        /// With nTestFlg false, the record file lives in the system folder; with true, the bare
        /// name is resolved against the current directory. nTrialMode chooses whether ReadDate and
        /// LimitCheck check the end date or the remaining count.
        /// </summary>
        public TrialLimit( bool nTestFlg ,bool nTrialMode )
        {
            string strSSType = "";

            if( nTestFlg == false )
            {
                strSSType = Environment.GetFolderPath( Environment.SpecialFolder.System ) + @"\";
            }

            strInfoFile = strSSType + strInfoFile;
            strInfoFileName = strInfoFile;

            //試用判定用日付取得
            TodayDateTime = DateTime.Now;

            this.nTrialMode = nTrialMode;
        }

        public void SetLastCount( int nCount )
        {
            nNowLastCount = nCount;
        }

        public int GetLastCount()
        {
            return nNowLastCount;
        }



        /// <summary>
        /// Subtracts with no lower bound. UserInfoFileCreate later stores the count as one byte, so
        /// it must stay within 0 to 255 before the file is rewritten, or Convert.ToByte throws.
        /// </summary>
        public int SetLastCountOneDown( int nDownCnt )
        {
            nNowLastCount -= nDownCnt;    //デクリメント

            return GetLastCount();
        }


        /// <summary>
        /// The serial is padded with 14 spaces so that indices 0 to 10 exist even for a short
        /// serial. An empty serial keeps the previous value. The licence key is read at indices 0
        /// to 18, so a non-empty key needs at least 19 characters. An empty key is replaced with
        /// the default in UserInfoFileCreate.
        /// </summary>
        public void SetUserInfo( string UserName ,string SerialNo ,string LicenceKey )
        {
            strUserName = UserName;
            
            if( SerialNo.Length > 0 )
            {
                strSerialNo = SerialNo;
                strSerialNo += "              ";
            }

            strLicenceKey = LicenceKey;
        }


        /// <summary>
        /// Returns false only on SecurityException; other I/O or conversion exceptions reach the
        /// caller, where LimitCheck catches them.
        /// </summary>
        public bool UserInfoFileCreate()
        {
            FileStream fs = null;

            try
            {

                if( File.Exists( strInfoFile ) )
                {
                    // The file is made Normal first because this method leaves it Hidden, and
                    // ReadDate loads the stored dates into drs so that the check below keeps them
                    // instead of starting a new period.
                    System.IO.File.SetAttributes( strInfoFile , System.IO.FileAttributes.Normal );
                    //ここでファイル内容を確認
                    //そして配列に格納する。
                    ReadDate();
                }

                // FileMode.Create truncates the file, so this must come after ReadDate has
                // consumed the old content.
                fs = new FileStream( strInfoFile , FileMode.Create );

            }
            catch( SecurityException )
            {
                return ( false );
            }



            BinaryWriter bw = new BinaryWriter( fs );

            if( strSerialNo.Length == 0 )
            {
                strSerialNo = "hogehogohake_o?";
            }

            if( strLicenceKey.Length == 0 )
            {
                strLicenceKey =      "haraherihorehare?!?";
            }

            //シリアルNoとライセンスキーの更新・更新してからエンコードしないと
            //日付情報と同じ箇所に情報が格納されていると上書きされてしまうので更新後に行うように
            //しています。
            if( drs.nYearS <= 1 )
            {
                //製品初回登録時だけ行います。
                dtS = DateTime.Now;
                // The end date is start plus nLimitDay (20) days; for example, a start on the 5th
                // of a 31-day month gives an end on the 25th.
                dtE = DateTime.Now;
                dtE = dtE.AddDays( ( double )nLimitDay );

                int nBase = 10;

                // Formatting each part and parsing it back in base 10 gives the same Int16 value
                // as a direct cast.
                drs.nDayE = System.Convert.ToInt16( dtE.Day.ToString() ,nBase );
                drs.nMonthE = System.Convert.ToInt16( dtE.Month.ToString() ,nBase );
                drs.nYearE = System.Convert.ToInt16( dtE.Year.ToString() ,nBase );
                drs.nDayS = System.Convert.ToInt16( dtS.Day.ToString() ,nBase );
                drs.nMonthS = System.Convert.ToInt16( dtS.Month.ToString() ,nBase );
                drs.nYearS = System.Convert.ToInt16( dtS.Year.ToString() ,nBase );
            }

            // Seeded from the clock; it supplies filler for every offset that is not a key, serial
            // or count position.
            Random ran = new Random();

            // 512, the length of the buffer.
            int nMax = szDateReg.GetLength( 0 );        //配列の長さを取得
            int nStart = 0;                             //書き込み開始位置
            char chBuf;
            //プロダクト名取得
            int nStrSize = strProduct2.Length;
            //プロダクト名コードをbyte配列に格納
            for( int i = 0 ; i < nStrSize ; i++ )
            {
                // Convert.ToByte throws for characters above 255, so the product tag must be
                // single-byte text.
                chBuf = strProduct2[i];
                szDateReg[i] = System.Convert.ToByte( chBuf );
            }

            nStart += nStrSize;
            //プロダクト名コード登録完了

            byte bySetStr;

            // Fills offsets 11 to 511. Key character 3 goes to offset 35 and character 2 to offset
            // 40; ReadDate reads 40 before 35, so the key comes back in order.
            for( int i = nStart ; i < nMax ; i++ )
            {
                switch( i )
                {
                case 20:
                    bySetStr = System.Convert.ToByte( strLicenceKey[0] );
                    break;
                case 25:
                    bySetStr = System.Convert.ToByte( strLicenceKey[1] );
                    break;
                case 35:
                    bySetStr = System.Convert.ToByte( strLicenceKey[3] );
                    break;
                case 40:
                    bySetStr = System.Convert.ToByte( strLicenceKey[2] );
                    break;
                case 50:
                    bySetStr = System.Convert.ToByte( strLicenceKey[4] );
                    break;
                case 65:
                    bySetStr = System.Convert.ToByte( strLicenceKey[5] );
                    break;
                case 80:
                    bySetStr = System.Convert.ToByte( strLicenceKey[6] );
                    break;
                case 95:
                    bySetStr = System.Convert.ToByte( strLicenceKey[7] );
                    break;
                case 110:
                    bySetStr = System.Convert.ToByte( strLicenceKey[8] );
                    break;
                case 125:
                    bySetStr = System.Convert.ToByte( strLicenceKey[9] );
                    break;
                case 127:
                    bySetStr = System.Convert.ToByte( strLicenceKey[10] );
                    break;
                case 130:
                    bySetStr = System.Convert.ToByte( strLicenceKey[11] );
                    break;
                case 135:
                    bySetStr = System.Convert.ToByte( strLicenceKey[12] );
                    break;
                case 145:
                    bySetStr = System.Convert.ToByte( strLicenceKey[13] );
                    break;
                case 150:
                    bySetStr = System.Convert.ToByte( strLicenceKey[14] );
                    break;
                case 160:
                    bySetStr = System.Convert.ToByte( strLicenceKey[15] );
                    break;
                case 167:
                    bySetStr = System.Convert.ToByte( strLicenceKey[16] );
                    break;
                case 169:
                    bySetStr = System.Convert.ToByte( strLicenceKey[17] );
                    break;
                case 170:
                    bySetStr = System.Convert.ToByte( strLicenceKey[18] );
                    break;

                case 210:
                    bySetStr = System.Convert.ToByte( strSerialNo[0] );
                    break;
                case 213:
                    bySetStr = System.Convert.ToByte( strSerialNo[1] );
                    break;
                case 218:
                    bySetStr = System.Convert.ToByte( strSerialNo[2] );
                    break;
                case 220:
                    bySetStr = System.Convert.ToByte( strSerialNo[3] );
                    break;

                case 250:
                    bySetStr = System.Convert.ToByte( strSerialNo[4] );
                    break;
                case 275:
                    bySetStr = System.Convert.ToByte( strSerialNo[5] );
                    break;
                case 300:
                    bySetStr = System.Convert.ToByte( strSerialNo[6] );
                    break;
                case 325:
                    bySetStr = System.Convert.ToByte( strSerialNo[7] );
                    break;
                case 330:
                    bySetStr = System.Convert.ToByte( strSerialNo[8] );
                    break;
                case 340:
                    bySetStr = System.Convert.ToByte( strSerialNo[9] );
                    break;
                case 345:
                    bySetStr = System.Convert.ToByte( strSerialNo[10] );
                    break;
                default:
                    // Next's upper bound is exclusive, so filler bytes range from 0 to 254.
                    bySetStr = System.Convert.ToByte( ran.Next( 0 ,255 ).ToString() ,10 );
                    break;
                }




                szDateReg[i] = bySetStr;
            }

            // Overwrites the filler at offset 450 with the remaining count; a negative count or
            // one above 255 throws here.
            szDateReg[450] = System.Convert.ToByte( nNowLastCount );

            // The checksum is the plain sum of all 512 bytes plus the six date fields. ReadDate
            // recomputes it the same way, so both sides must stay in step.
            long nCnt = 0;

            for( int i = 0 ; i < nMax ; i++ )
            {
                nCnt += szDateReg[i];
            }

            nCnt += drs.nYearS;
            nCnt += drs.nMonthS;
            nCnt += drs.nDayS;
            nCnt += drs.nYearE;
            nCnt += drs.nMonthE;
            nCnt += drs.nDayE;

            //データ書き込み
            bw.Write( szDateReg );

            // Layout after the buffer: six little-endian Int16 values (offsets 512 to 523), then
            // the Int64 checksum at offset 524, for 532 bytes in all.
            bw.Write( drs.nYearS );
            bw.Write( drs.nMonthS );
            bw.Write( drs.nDayS );
            bw.Write( drs.nYearE );
            bw.Write( drs.nMonthE );
            bw.Write( drs.nDayE );
            bw.Write( nCnt );

            // Closing the writer also closes the stream; the second Close has no further effect.
            bw.Close();
            fs.Close();

            //上書き不可能に設定
            try
            {
                // Sets fixed timestamps and then the Hidden attribute. An IOException here is
                // ignored, but other exceptions still reach the caller.
                FileInfo fi = new FileInfo( strInfoFile );
                fi.LastWriteTime = new DateTime( 2004 ,04 ,24 );
                fi.CreationTime = new DateTime( 2004 ,04 ,24 );
                fi.Refresh();

                System.IO.File.SetAttributes( strInfoFile , System.IO.FileAttributes.Hidden );
            }
            catch( IOException )
            {
            }

            // Leaves the trial flag set after writing, so LimitCheck returns 1 right after
            // creating a file.
            nTrialFlg = true;

            return ( true );
        }

        /// <summary>
        /// Returns the days left until the stored end date, counting that day, clamped to 0 to
        /// nLimitDay. It returns 0 when the end fields are not a plausible date.
        /// </summary>
        public int GetRestDay()
        {
            DateTime thisDay = System.DateTime.Now;
            int nBase = 0;

            if( drs.nYearE > 1 && drs.nMonthE > 0 && drs.nMonthE < 13 && drs.nDayE > 0 && drs.nDayE < 32 )
            {
                System.DateTime dtS = new System.DateTime( drs.nYearE ,drs.nMonthE ,drs.nDayE );
                // Convert.ToInt32 rounds the OLE date to the nearest whole day. For example, an
                // end date of OA 100.0 and a current time of 94.25 give 100 - 94 + 1 = 7, while
                // 94.75 rounds to 95 and gives 6.
                nBase = ( Convert.ToInt32(dtS.ToOADate()) - Convert.ToInt32(thisDay.ToOADate() ) ) + 1;
            }
            if( nBase < 1 )
            {
                nBase = 0;
            }

            // Any value from 21 upward is capped at 20.
            if( nBase >= nLimitDay + 1 )
            {
                nBase = nLimitDay;
            }
            return ( nBase );
        }

        /// <summary>
        /// Return codes: -1 means the file could not be created (SecurityException), -2 means
        /// ReadDate found no file, -3 means the date expired in trial mode, -4 means no count is
        /// left in count mode, -6 means a checksum mismatch, 1 means trial and 2 means licensed.
        /// Any exception deletes the record and returns 1, so the next call creates a new one.
        /// </summary>
        public int LimitCheck()
        {
            bool bFlg =true;
            FileStream fs = null;

            //制限ファイルが存在するかどうか
            if( File.Exists( strInfoFile ) == true )
            {
                try
                {
                    // Opened only to test that it can be opened; it is closed again before
                    // ReadDate opens it.
                    fs = new FileStream( strInfoFile , FileMode.Open );
                }
                catch( FileNotFoundException )
                {
                    bFlg = false;
                }
            }
            else
            {
                bFlg = false;
            }

            try
            {
                if( bFlg == false )
                {

                    // For a missing file, the count starts at nLastCount (20) and the empty user
                    // info makes UserInfoFileCreate use its default key and serial.
                    SetLastCount( nLastCount );
                    SetUserInfo( "" ,"" ,"" );

                    //上のデータが埋め込まれて作成されます。
                    if( UserInfoFileCreate() == false )
                    {
                        return ( -1 );
                    }
                }
                else
                {
                    //ファイルを閉じる
                    fs.Close();

                    //ファイルの情報を取得
                    //ファイルが正しいものかどうか調べる
                    //日付等により使用可不可調べる
                    if( ReadDate() == false )
                    {
                        // Only a missing file makes ReadDate return false; a short or damaged file
                        // throws instead and lands in the catch below.
                        return ( -2 );
                    }

                    //トライアルモードならば日付チェック、非トライアルモードの場合は残数チェックのみ
                    if( nTrialMode == true )
                    {
                        // The mode check runs before the checksum check, so an expired record
                        // returns -3 even when its checksum is also wrong.
                        if( nDateTime == false )
                        {
                            return ( -3 );
                        }
                    }
                    else
                    {
                        if( nRestCount == false )
                        {
                            return ( -4 );
                        }
                    }

                    if( nParity == false )
                    {
                        return ( -6 );
                    }
                }
            }
            catch
            {
                //エラー発生
                if( fs != null )
                {
                    // Exceptions from ReadDate or UserInfoFileCreate can leave this stream open,
                    // so it is closed before the delete.
                    fs.Close();
                }

                try
                {
                    if( File.Exists( strInfoFile ) )
                    {
                        // The Hidden attribute is cleared before deleting, the same as in
                        // UserInfoFileCreate.
                        System.IO.File.SetAttributes( strInfoFile ,
                            System.IO.FileAttributes.Normal );

                        System.Threading.Thread.Sleep( 1 );
                        File.Delete( strInfoFile );
                        System.Threading.Thread.Sleep( 1 );
                    }
                }
                catch
                {
                    return ( 1 );
                }

                return ( 1 );
            }

            // ReadDate clears this flag only when the stored key matches strLicenceKeyW.
            if( nTrialFlg == true )
            {
                //製品モードではない
                return ( 1 );
            }

            //製品モード
            return ( 2 );
        }

        //試用モードになっているかと調べる
        public bool GetTrialMode()
        {
            return nTrialFlg;
        }


        /// <summary>
        /// Loads the 512-byte buffer, rebuilds the key and serial from their fixed offsets, takes
        /// the count from offset 450 unless the caller already set it, reads the six date fields,
        /// sets the date, count and licence flags, and compares the checksum. It returns false only
        /// for a missing file; a file shorter than 532 bytes or invalid date fields throw.
        /// </summary>
        private bool ReadDate()
        {
            FileStream fs = null;

            try
            {

                fs = new FileStream( strInfoFile ,
                    FileMode.Open );
            }
            catch( FileNotFoundException )
            {
                return ( false );
            }



            BinaryReader br = new BinaryReader( fs );

            int intReadNum = szDateReg.GetLength( 0 );

            br.Read( szDateReg ,0 ,intReadNum );

            String strProduct = "";
            
            int nStrSize = strProduct2.Length;

            //プロダクト名コード文字列に変換
            strProduct = "";
            for( int i = 0 ; i < nStrSize ; i++ )
            {
                strProduct = strProduct + System.Convert.ToChar( szDateReg[i] );
            }

            strProduct = "";

            // Offsets follow the key write order of UserInfoFileCreate (40 before 35), giving 19
            // characters.
            strProduct = strProduct + System.Convert.ToChar( szDateReg[20] );

            strProduct = strProduct + System.Convert.ToChar( szDateReg[25] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[40] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[35] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[50] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[65] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[80] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[95] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[110] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[125] );

            strProduct = strProduct + System.Convert.ToChar( szDateReg[127] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[130] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[135] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[145] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[150] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[160] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[167] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[169] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[170] );

            // CompareTo is culture-sensitive; a result of 0 counts as a valid key and clears the
            // trial flag below.
            if( strProduct.CompareTo( strLicenceKeyW ) == 0 )
            {
                str_Pub_LicenceKey = strProduct;
                nLicenceKey = true;
            }
            else
            {
                str_Pub_LicenceKey = "";
                nLicenceKey = false;
            }

            //ライセンス用記号ここまで

            //シリアルこの情報から取り出す
            strProduct = "";

            // Same 11 offsets UserInfoFileCreate uses for serial characters 0 to 10; the padding
            // spaces come back as part of the string.
            strProduct = strProduct + System.Convert.ToChar( szDateReg[210] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[213] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[218] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[220] );

            strProduct = strProduct + System.Convert.ToChar( szDateReg[250] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[275] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[300] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[325] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[330] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[340] );
            strProduct = strProduct + System.Convert.ToChar( szDateReg[345] );

            str_Pub_SerialNo = strProduct;
            //シリアル用記号ここまで


            if( nLicenceKey == true )
            {
                nTrialFlg = false;
            }
            else
            {
                nTrialFlg = true;
            }

            // The starting value -1 means unset. LimitCheck seeds a count only when the file is
            // missing, so for an existing file the stored byte is used.
            if( nNowLastCount < 0 )
            {
                nNowLastCount = szDateReg[450];
            }


            drs.nYearS = 1;
            drs.nMonthS = 1;
            drs.nDayS = 1;
            drs.nYearE = 1;
            drs.nMonthE = 1;
            drs.nDayE = 1;

            drs.nYearS = br.ReadInt16();
            drs.nMonthS = br.ReadInt16();
            drs.nDayS = br.ReadInt16();
            drs.nYearE = br.ReadInt16();
            drs.nMonthE = br.ReadInt16();
            drs.nDayE = br.ReadInt16();

            // This local shadows the field. The end date is taken at midnight, so with an end date
            // of the 30th the check below passes until the 30th begins, then fails against
            // TodayDateTime from the constructor.
            DateTime dtS = new DateTime( drs.nYearE ,drs.nMonthE ,drs.nDayE );



            if( nTrialFlg == true )
            {
                if( nTrialMode == true )
                {
                    if( dtS >= TodayDateTime )
                    {
                        nDateTime = true;
                    }
                    else
                    {
                        nDateTime = false;
                    }
                }
                else
                {
                    // Count mode needs at least 1 remaining; 0 fails.
                    if( nNowLastCount > 0 )
                    {
                        nRestCount = true;
                    }
                    else
                    {
                        nRestCount = false;
                    }
                }

            }
            else
            {
                // A licensed record passes both checks whatever its date or count.
                nDateTime = true;
                nRestCount = true;
            }

            //日付チェック終り

            long nCheckCnt = 0;

            // Same sum as in UserInfoFileCreate: all 512 buffer bytes plus the six date fields.
            for( int i = 0 ; i < intReadNum ; i++ )
            {
                nCheckCnt += szDateReg[i];
            }

            nCheckCnt += drs.nYearS;
            nCheckCnt += drs.nMonthS;
            nCheckCnt += drs.nDayS;
            nCheckCnt += drs.nYearE;
            nCheckCnt += drs.nMonthE;
            nCheckCnt += drs.nDayE;



            // The stored checksum at offset 524; a mismatch sets nParity false, which LimitCheck
            // reports as -6.
            long nReadData = br.ReadInt64();

            if( nCheckCnt == nReadData )
            {
                nParity = true;
            }
            else
            {
                nParity = false;
            }

            br.Close();
            fs.Close();

            return ( true );
        }

        /// <summary>
        /// Returns 1 or 2 when the file starts with strProduct1 or strProduct2, 0 for a missing
        /// file or any other tag. It overwrites the shared buffer szDateReg.
        /// </summary>
        public int CheckVersion()
        {
            FileStream fs;
            try
            {
                fs = new FileStream( strInfoFile ,FileMode.Open );
            }
            catch( FileNotFoundException )
            {
                return ( 0 );
            }

            BinaryReader br = new BinaryReader( fs );

            int intReadNum = szDateReg.GetLength( 0 );

            br.Read( szDateReg ,0 ,intReadNum );

            String strProduct = "";

            for( int i = 0, nSize = strProduct1.Length ; i < nSize ; i++ )
            {
                strProduct = strProduct + System.Convert.ToChar( szDateReg[i] );
            }

            //プロダクト名比較
            int nIsProduct = 0;
            if( strProduct.CompareTo( strProduct1 ) == 0 )
            {
                nIsProduct = 1;
            }
            else if( strProduct.CompareTo( strProduct2 ) == 0 )
            {
                nIsProduct = 2;
            }

            br.Close();
            fs.Close();

            return ( nIsProduct );
        }


        /// <summary>
        /// Holds the start and end dates as separate Int16 fields. A start year of 1 or less
        /// (including the zero default) makes UserInfoFileCreate begin a new period.
        /// </summary>
        public struct DateRegStruct
        {
            public Int16 nYearS;       //配布開始年
            public Int16 nMonthS;      //配布開始月
            public Int16 nDayS;        //配布開始日
            public Int16 nYearE;       //配布終了年
            public Int16 nMonthE;      //配布終了月
            public Int16 nDayE;        //配布終了日

            /// <summary>
            /// Fills the start fields from dtS and the end fields from dtE, using the same base-10
            /// string conversion as UserInfoFileCreate.
            /// </summary>
            public DateRegStruct( DateTime dtS ,DateTime dtE )
            {
                int nBase = 10;

                nYearS = System.Convert.ToInt16( dtS.Year.ToString() ,nBase );
                nMonthS = System.Convert.ToInt16( dtS.Month.ToString() ,nBase );
                nDayS = System.Convert.ToInt16( dtS.Day.ToString() ,nBase );
                nYearE = System.Convert.ToInt16( dtE.Year.ToString() ,nBase );
                nMonthE = System.Convert.ToInt16( dtE.Month.ToString() ,nBase );
                nDayE = System.Convert.ToInt16( dtE.Day.ToString() ,nBase );
            }
        }
    }
}
