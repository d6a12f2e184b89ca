/*
 * Static helpers that read a grid of digit characters from a text file, where any digit above zero
 * counts as marked. GetFileLine rewinds the shared FileStream on every call and returns the Nth
 * non-blank line. GetBraile, GetDesaValue, GetSCLine and GetID pick columns out of chosen rows and
 * turn the marks into numbers or strings. Other helpers start or kill processes under
 * GlobalParams.AppPath, copy embedded resources to disk, convert images, and encrypt strings with
 * TripleDES keyed by an MD5 hash of a passphrase. Dump and Restore run pg_dump or psql through a
 * generated batch file, using the GlobalParams connection values that read_config_xml loads from
 * config.xml.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;

namespace bratelin
{
    class Functions
    {
        /// <summary>
        /// Handle to the assembly that contains this code; GetResourceName and ExtractToFile search
        /// and read its manifest resources.
        /// </summary>
        public static System.Reflection.Assembly _assembly = System.Reflection.Assembly.GetExecutingAssembly();      
        
        public Functions()
		{
		}
        
        /// <summary>
        /// Kills only the first running process whose name starts with name, using a case-sensitive
        /// prefix match, and returns true as soon as it finds one. Later matches are left running.
        /// An empty name matches the first process listed.
        /// </summary>
        static public bool FindAndKillProcess(string name)
        {
            foreach (Process clsProcess in Process.GetProcesses())
            {
                // A process that ends during the loop has no name any more and is skipped.
                string pname;
                try { pname = clsProcess.ProcessName; } catch (InvalidOperationException) { continue; }
                if (pname.StartsWith(name))
                {
                    try
                    {
                        // Kill failures, such as access being denied or the process having already
                        // exited, are swallowed. True therefore means a match was found, not that
                        // a kill succeeded.
                        clsProcess.Kill();
                    }
                    catch
                    {
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Starts EXENAME hidden, with AppPath as its working directory, and waits at most TTL
        /// milliseconds; -1 waits without limit. On timeout the method returns and leaves the
        /// process running. Start failures are swallowed, so the caller cannot tell whether
        /// anything ran.
        /// </summary>
        public static void Execute(String EXENAME, int TTL, String ARGS)
        {
            ProcessStartInfo info = new ProcessStartInfo();
            // With UseShellExecute true, CreateNoWindow has no effect; the window is hidden by
            // WindowStyle instead.
            info.CreateNoWindow = false;
            info.WorkingDirectory = GlobalParams.AppPath;
            info.UseShellExecute = true;
            // Path.Combine returns EXENAME unchanged when it is already a rooted path, so absolute
            // paths are not placed under AppPath.
            info.FileName = Path.Combine(GlobalParams.AppPath, EXENAME);
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.Arguments = ARGS;
            try
            {
                using (Process exeProcess = Process.Start(info))
                {
                    // With shell execute, Process.Start can return null; the resulting
                    // NullReferenceException lands in the empty catch.
                    exeProcess.WaitForExit(TTL);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same launch as the overload above, but blocks the caller until the process exits,
        /// however long that takes.
        /// </summary>
        public static void Execute(String EXENAME, String ARGS)
        {

            ProcessStartInfo info = new ProcessStartInfo();
            info.CreateNoWindow = false;
            info.WorkingDirectory = GlobalParams.AppPath;
            info.UseShellExecute = true;
            info.FileName = Path.Combine(GlobalParams.AppPath, EXENAME);
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.Arguments = ARGS;
            try
            {
                using (Process exeProcess = Process.Start(info))
                {
                    exeProcess.WaitForExit();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns at most Max leading characters; for example "abcdef" with 3 gives "abc", and a
        /// shorter string comes back whole. A null STR or a negative Max throws.
        /// </summary>
        static public String Truncate(String STR, int Max)
        {
            return STR.Substring(0, Math.Min(STR.Length, Max));
        }

        static public long GetBraile(ref FileStream file)
        {
            String TStrBraile = "",StrLine;
            long TotalStrBraile = 0;
            int CaracterInit, i, j=0;


            CaracterInit = 0;
            for (i = 9; i >= 0; i--)
            {
                TStrBraile = GetFileLine(ref file, 32).Substring(CaracterInit, 2) + GetFileLine(ref file, 33).Substring(CaracterInit, 2);
                CaracterInit = CaracterInit + 2;

                // Weights the digit by 10^i with i counting down from 9, so the leftmost pair is
                // the most significant digit. For example, 1 in the first pair adds 1000000000.
                // The largest result, 9999999999, fits in a long.
                TotalStrBraile = TotalStrBraile + (TextBraile2Number(TStrBraile) * Convert.ToInt64(Math.Pow(10, i)));
            }
            return TotalStrBraile;
        }

        /// <summary>
        /// Parses each character as an integer and reduces it to '1' if above zero or '0'
        /// otherwise. The resulting pattern is then looked up in the table below; for example
        /// "2300" becomes "1100", which gives 3. A non-digit character throws FormatException.
        /// </summary>
        static public long TextBraile2Number(String StrBraile)
        {
            String NumberBraile = "";
            long p = 0;
            for (int i = 0; i < StrBraile.Length; i++)
            {
                if (Convert.ToInt32(StrBraile.Substring(i, 1)) > 0)
                {
                    NumberBraile = NumberBraile + "1";
                }
                else
                {
                    NumberBraile = NumberBraile + "0";
                }
            }
            // "0000" and "0111" give 0. So do all patterns not listed, such as "0001" or "0100",
            // and any input that is not four characters long, because p starts at 0.
            if (NumberBraile == "0000")
            {
                p = 0;
            }
            else if (NumberBraile == "0111")
            {
                p = 0;
            }
            else if (NumberBraile == "1000")
            {
                p = 1;
            }
            else if (NumberBraile == "1010")
            {
                p = 2;
            }
            else if (NumberBraile == "1100")
            {
                p = 3;
            }
            else if (NumberBraile == "1101")
            {
                p = 4;
            }
            else if (NumberBraile == "1001")
            {
                p = 5;
            }
            else if (NumberBraile == "1110")
            {
                p = 6;
            }
            else if (NumberBraile == "1111")
            {
                p = 7;
            }
            else if (NumberBraile == "1011")
            {
                p = 8;
            }
            else if (NumberBraile == "0110")
            {
                p = 9;
            }

            return p;
        }

        /// <summary>
        /// Returns the Nth non-blank line, counting from 1, exactly as read and untrimmed, or "-10"
        /// when the file has fewer non-blank lines. It always reads to the end of the file.
        /// </summary>
        static public String GetFileLine(ref FileStream file, int Nline)
        {
            String StrLine;
            String result;
            int linea = 1;               
            result = "-10";
            // The reader is never disposed: disposing it would close the caller's FileStream,
            // which every later call rewinds and reads again.
            StreamReader myStreamR = new StreamReader(file);
            // Discarding the buffer and seeking to 0 makes each new reader start at the file's
            // beginning, wherever an earlier reader left the stream.
            myStreamR.DiscardBufferedData();
            myStreamR.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            myStreamR.BaseStream.Position = 0;
            while ((StrLine = myStreamR.ReadLine()) != null)
            {
                // Whitespace-only lines are not counted, so Nline indexes non-blank lines only.
                if (StrLine.Trim() != "")
                {
                    if (linea == Nline)
                    {
                        result = StrLine;
                    }
                    linea += 1;
                }
            }
            return result;
        }

        static public int GetDesaValue(ref FileStream file, int NQ, int TotSM, int TotDS)
        {            
            int BitsBasura=0,desa=0,posic;
            int tmpLineQ=0;
            int RInit;
            String RPoints="",R1="", R2="",ValPointLinea;
            int PointsLI;
            int RPoint1, RPoint2;
            int op = 0;

            RInit = 12;
            // Each pair of NQ values moves the columns right by 5 characters (1–2 and 11–12 give
            // 0, 3–4 and 13–14 give 5, and so on). NQ outside 1–20 keeps offset 0.
            switch (NQ)
            {
                case 1:
                case 2:
                case 11:
                case 12:
                    tmpLineQ = 0;
                    break;
                case 3:
                case 4:
                case 13:
                case 14:
                    tmpLineQ = 5;
                    break;
                case 5:
                case 6:
                case 15:
                case 16:
                    tmpLineQ = 10;
                    break;
                case 7:
                case 8:
                case 17:
                case 18:
                    tmpLineQ = 15;
                    break;
                case 9:
                case 10:
                case 19:
                case 20:
                    tmpLineQ = 20;
                    break;
            }

            // Even NQ adds 3 to the column offset, so odd and even NQ read different column pairs
            // within the same 5-character group.
            if (NQ % 2 == 0)
            {
                BitsBasura = 3;
            }
            else
            {
                BitsBasura = 0;
            }
                        
            // posic picks the first line: 12 when it is 0, or 22 when it is 10. Lines start at 22
            // when TotSM is positive or NQ is above 10.
            if (TotSM > 0)
	        {
                posic = 10;                
            }
            else
            {
                if (NQ > 10)
                {
                    posic = 10;                    
                    NQ = NQ % 10;
                }
                else
                {
                    posic = 0;                    
                }
	        }

            // RPoints collects the character at the computed column, and R1 collects the character
            // one position to its right.
            for (int i = 0; i <= 9; i++)
            {
                ValPointLinea = GetFileLine(ref file, RInit + posic + i);
                RPoints = RPoints +  ValPointLinea.Substring(BitsBasura + tmpLineQ, 1);
                R1 = R1 + ValPointLinea.Substring(BitsBasura + tmpLineQ + 1, 1);
            }
            // Marks at rows 8 and 9 in both columns return 100. This is checked before
            // LineStringToNumber, which would return -2 for these multiple marks.
            if (Convert.ToInt32(RPoints.Substring(8, 1)) >= 1 && Convert.ToInt32(RPoints.Substring(9, 1)) >= 1 && Convert.ToInt32(R1.Substring(8, 1)) >= 1 && Convert.ToInt32(R1.Substring(9, 1)) >= 1)
            {
                return 100;
            }

            RPoint2 = LineStringToNumber(RPoints);
            RPoint1 = LineStringToNumber(R1);

            // No mark (-1) or several marks (-2) in either column gives 0. This cannot be told
            // apart from both columns being marked at row 0.
            if (RPoint2 >= 0 && RPoint1 >= 0)
            {
                op = RPoint2 * 10 + RPoint1;
            }
            else
            {
                op = 0;
            }
            return op;
        }

        /// <summary>
        /// Returns the index of the only character whose digit is above zero, -1 if there is none,
        /// or -2 if there are several. For example "0001000000" gives 3 and "0100100000" gives -2.
        /// A non-digit character throws FormatException.
        /// </summary>
        static public int LineStringToNumber(String Line)
        {
            int i,Count = 0, op = -1;
            for (i = 0; i < Line.Length; i++)
            {
                if (Convert.ToInt32(Line.Substring(i, 1)) > 0)
                {
                    op= i;
                    Count += 1;
                }
            }
            if (Count > 1)
            {
                return -2;
            }
            return op;
        }

        /// <summary>
        /// Returns a 5-character slice of one row, with '2' and '3' changed to '1', or "-1" when
        /// CloseQ is not positive or NQ exceeds CloseQ. NQ is padded to three digits: the last
        /// digit is the row (0 becomes 10) and the first two are the column.
        /// </summary>
        static public String GetSCLine(ref FileStream file, int NQ, int CloseQ, int OpenQ)
        {
            int noFilC,colQ=0, tmpLineQ=0, RInit;
            String strQ="";
            String Value="";
            RInit = 11;
            if (CloseQ <= 0 || NQ > CloseQ)
            {
                return "-1";
            }

            //forma de la pregunta
            strQ = NQ.ToString();
            strQ = LeftPadding(strQ, "0", 3);
            noFilC = Convert.ToInt32(strQ.Substring(2, 1));
            colQ = Convert.ToInt32(strQ.Substring(0, 2));	//Valor de la preguna
            // A nonzero last digit moves to the next column. Example: 23 becomes "023", giving row
            // 3 and column 3; 20 gives row 10 and column 2.
            if (noFilC > 0)	//Columna Q
            {
                colQ = colQ + 1;
            }
            else
            {
                noFilC = 10;
            }
            	
            if (OpenQ <= 0)	//si es esc. final
            {
                if (colQ % 2 == 0)// si es par
                {
                    noFilC = noFilC + 10;
                }

                switch (colQ)
                {
                    case 1:
                    case 2:
                        colQ = 1;
                        break;
                    case 3:
                    case 4:
                        colQ = 2;
                        break;
                    case 5:
                    case 6:
                        colQ = 3;
                        break;
                    case 7:
                    case 8:
                        colQ = 4;
                        break;
                    case 9:
                    case 10:
                        colQ = 5;
                        break;
                }
            }
            Value = GetFileLine(ref file, RInit + noFilC).Substring((colQ * 5) - 5, 5);
            // Only 2 and 3 are reduced to 1; other digits stay as read.
            Value = Value.Replace("2", "1");
            Value = Value.Replace("3", "1");
            return Value;
        }

        /// <summary>
        /// Reads an identifier of up to 12 digits from columns 0–11 of the ten non-blank lines
        /// after LineB. Each column's single mark becomes a digit: rows 0–8 give 1–9 and row 9
        /// gives 0.
        /// </summary>
        static public long GetID(ref FileStream file, int LineB)
        {
            String IDHC="",ID="";
            int value,k, h;
            int Count = 0;
            // Rows are read starting from the line after LineB.
            LineB = LineB + 1;
            int tLineC = 12;
            for (k = 0; k < tLineC; k++)
            {
                for (h = 0; h <= 9; h++)
                {
                    IDHC = IDHC + GetFileLine(ref file,LineB + h).Substring(k, 1);
                }
                value = LineStringToNumber(IDHC);

                // Unmarked columns before the first digit are skipped, and the first unmarked
                // column after a digit ends reading. A column with several marks makes the whole
                // result -1.
                if (value == -1 && Count > 0)
                {
                    break;
                }
                else if (value == -2)
                {
                    return -1;
                }
                else
                {
                    if (value < 9 && value >= 0)
                    {
                        ID = ID + (value + 1).ToString();
                        Count = Count + 1;
                    }
                    else if (value == 9)
                    {
                        ID = ID + "0";
                        Count = Count + 1;
                    }
                }
                IDHC = "";
            }
            // Example: marks at rows 0, 9 and 4, then an empty column, give "104", which pads to
            // "000000000104" and parses as 104. With no marks the result is 0.
            ID = LeftPadding(ID, "0",tLineC);
            return Convert.ToInt64(ID);
        }

        /// <summary>
        /// Prepends Pad (TLen − Source.Length) times; for example "7", "0", 3 gives "007". A Source
        /// already TLen long or longer comes back unchanged, not truncated. A multi-character Pad
        /// makes the result longer than TLen.
        /// </summary>
        static public String LeftPadding(String Source, String Pad, int TLen)
        {
            int i,n;
            StringBuilder toReturn = new StringBuilder();
            n = TLen - Source.Length;
            for (i = 1; i <= n; i++){ toReturn.Append(Pad); }
            toReturn.Append(Source);
            return toReturn.ToString();
        }
         
        /// <summary>
        /// Resource names carry namespace prefixes, so matching is by suffix and the first name
        /// ending with resourceName wins. The result is null if nothing matches.
        /// </summary>
        static public string GetResourceName(string resourceName)
        {
            string fileName = null;
            foreach (string name in _assembly.GetManifestResourceNames())
            {
                if (name.EndsWith(resourceName))
                {
                    fileName = name;
                    break;
                }
                // Every resource name checked before the match is printed to the console.
                Console.WriteLine(name);
            }
            return fileName;
        }

        /// <summary>
        /// Copies the embedded resource to outFilename in 1024-byte chunks, creating or overwriting
        /// the file. It returns false when no resource matches or any exception occurs during the
        /// copy.
        /// </summary>
        public static bool ExtractToFile(string resourceFileName, string outFilename)
        {
            String name = GetResourceName(resourceFileName);
            if (name == null)
            {
                return false; //Falló
            }
            try
            {
                Stream input = _assembly.GetManifestResourceStream(name);
                FileStream output = new FileStream(outFilename, FileMode.Create);
                int readSize = 1024;
                byte[] buffer = new byte[readSize];
                int read;
                // The loop ends only after a read returns 0; that last pass writes zero bytes.
                do
                {
                    read = input.Read(buffer, 0, readSize);
                    output.Write(buffer, 0, read);
                }
                while (read != 0);
                output.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Encodes the image as PNG into memory and returns the stream's internal buffer.
        /// </summary>
        static public byte[] Image2Bytes(Image pImagen)
        {
            MemoryStream ms = new MemoryStream();
            pImagen.Save(ms, ImageFormat.Png);
            byte[] MyData = ms.GetBuffer();
            ms.Close();
            return MyData;
        }

        /// <summary>
        /// Returns null for null input. The MemoryStream stays open because an Image created by
        /// Image.FromStream keeps reading from its stream while the image is alive. Bytes that are
        /// not an image make FromStream throw.
        /// </summary>
        static public Image Bytes2Image(byte[] bytes){
            if (bytes == null) return null;
            {
                MemoryStream ms = new MemoryStream(bytes);
                Image returnImage = null;
                returnImage = Image.FromStream(ms);
                return returnImage;
            }
            
        }
        
        /// <summary>
        /// The key is the 16-byte MD5 hash of the UTF-8 passphrase, which TripleDES uses as a
        /// two-part key. ECB mode takes no IV, so the same Message and Passphrase always give the
        /// same Base64 text, which DecryptString reverses.
        /// </summary>
        static public string EncryptString(string Message, string Passphrase)
        {
            byte[] Results;
            System.Text.UTF8Encoding UTF8 = new System.Text.UTF8Encoding();

            MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
            byte[] TDESKey = HashProvider.ComputeHash(UTF8.GetBytes(Passphrase));

            TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();
            TDESAlgorithm.Key = TDESKey;
            TDESAlgorithm.Mode = CipherMode.ECB;
            TDESAlgorithm.Padding = PaddingMode.PKCS7;

            byte[] DataToEncrypt = UTF8.GetBytes(Message);

            try
            {
                ICryptoTransform Encryptor = TDESAlgorithm.CreateEncryptor();
                Results = Encryptor.TransformFinalBlock(DataToEncrypt, 0, DataToEncrypt.Length);
            }
            finally
            {
                // Clear releases the key material even when the transform throws; the exception
                // still reaches the caller.
                TDESAlgorithm.Clear();
                HashProvider.Clear();
            }
            return Convert.ToBase64String(Results);
        }

        /// <summary>
        /// Reverses EncryptString using the same passphrase-derived key. Input that is not Base64
        /// throws FormatException, and a wrong passphrase usually fails the PKCS7 padding check
        /// with CryptographicException.
        /// </summary>
        static public string DecryptString(string Message, string Passphrase)
        {
            byte[] Results;
            System.Text.UTF8Encoding UTF8 = new System.Text.UTF8Encoding();

            MD5CryptoServiceProvider HashProvider = new MD5CryptoServiceProvider();
            byte[] TDESKey = HashProvider.ComputeHash(UTF8.GetBytes(Passphrase));

            TripleDESCryptoServiceProvider TDESAlgorithm = new TripleDESCryptoServiceProvider();
            TDESAlgorithm.Key = TDESKey;
            TDESAlgorithm.Mode = CipherMode.ECB;
            TDESAlgorithm.Padding = PaddingMode.PKCS7;

            byte[] DataToDecrypt = Convert.FromBase64String(Message);

            try
            {
                ICryptoTransform Decryptor = TDESAlgorithm.CreateDecryptor();
                Results = Decryptor.TransformFinalBlock(DataToDecrypt, 0, DataToDecrypt.Length);
            }
            finally
            {
                TDESAlgorithm.Clear();
                HashProvider.Clear();
            }
            return UTF8.GetString(Results);
        }


        /// <summary>
        /// Writes a batch file that sets BACKUP_FILE and PGPASSWORD, then runs pg_dump from the
        /// database folder under AppPath. The options are -a (data only), -F p (plain SQL), -b and
        /// -v. Returns -1 for a blank path or a failed launch, and 0 once the batch has finished.
        /// </summary>
        static public int Dump(string PathDest)
        {
            string StrCommand = "";
            // Batch lines are separated by CR LF.
            string Line = char.ConvertFromUtf32(13).ToString() + char.ConvertFromUtf32(10).ToString();
            string temp_file = "";
            // A path of only whitespace counts as empty.
            if (PathDest.Trim().Length <= 0)
            {
                return -1;
            }

            // An existing backup is deleted first; a failed delete is ignored, and pg_dump's -f
            // then overwrites the file.
            if (File.Exists(PathDest))
            {
                try { File.Delete(PathDest); }
                catch { }
            }

            //path backup BD
            StrCommand = StrCommand + "set \"BACKUP_FILE=" + PathDest + "\"";
            StrCommand += Line;		//Salto de linea
            //password servidor bd
            StrCommand = StrCommand + "SET \"PGPASSWORD=" + GlobalParams.pass + "\"";
            StrCommand += Line;		//Salto de linea

            //Codigo DOS, Realiza respaldo
            StrCommand = StrCommand + "\"" + GlobalParams.AppPath + "\\" + GlobalParams.FolderDB + "\\bin\\pg_dump\" ";
            StrCommand = StrCommand + "-h \"" + GlobalParams.ip + "\" -p \"" + GlobalParams.DBPort + "\" -U \"" + GlobalParams.user + "\" -a -F p -b -v -f \"%BACKUP_FILE%\" \"" + GlobalParams.dbname + "\" ";
            StrCommand += Line;

            // GetTempFileName creates an empty .tmp file. The script is written there in code page
            // 1252, then copied to a .bat name so the shell runs it as a batch file.
            temp_file = Path.GetTempFileName();
            File.WriteAllText(temp_file, StrCommand, System.Text.Encoding.GetEncoding(1252));
            // The file write and copy are outside the try, so their I/O errors reach the caller
            // instead of returning -1.
            File.Copy(temp_file, temp_file + ".bat");
            temp_file += ".bat";

            ProcessStartInfo info = new ProcessStartInfo();
            info.CreateNoWindow = false;
            info.UseShellExecute = true;
            info.FileName = temp_file;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.Arguments = "";
            try
            {
                using (Process exeProcess = Process.Start(info))
                {
                    exeProcess.WaitForExit();
                }
            }
            catch
            {
                // Only a failure to start the batch gives -1; a pg_dump error inside the batch
                // still returns 0.
                return -1;
            }

            return 0;
        }

        /// <summary>
        /// Returns -1 if the backup file does not exist. Otherwise it runs a two-step batch built
        /// the same way as in Dump and returns 0 once the batch finishes, whatever psql reports.
        /// </summary>
        static public int Restore(string PathFile)
        {
            if (!File.Exists(PathFile))
            {
                return -1;
            }

            string StrCommand="";
            string Line = char.ConvertFromUtf32(13).ToString() + char.ConvertFromUtf32(10).ToString();
            string temp_file="";

            //path backup BD
            StrCommand = StrCommand + "set \"BACKUP_FILE=" + PathFile + "\"";
            StrCommand += Line;		//Salto de linea
            //password servidor bd
            StrCommand = StrCommand + "SET \"PGPASSWORD=" + GlobalParams.pass + "\"";
            StrCommand += Line;		//Salto de linea
            //Se Trunca la base de datos
            StrCommand = StrCommand + "\"" + GlobalParams.AppPath + "\\" + GlobalParams.FolderDB + "\\bin\\psql\" ";
            // The first psql call runs SELECT truncate_tables('root') before the backup is loaded.
            // Batch lines run in sequence without checks, so the load still runs if this call
            // fails.
            StrCommand = StrCommand + "-h \"" + GlobalParams.ip + "\" -p \"" + GlobalParams.DBPort + "\" -U \"" + GlobalParams.user + "\" -d \"" + GlobalParams.dbname + "\" -c \"SELECT truncate_tables('root')\" ";
            StrCommand += Line;

            //Codigo DOS, Restaura respaldo
            StrCommand = StrCommand + "\"" + GlobalParams.AppPath + "\\" + GlobalParams.FolderDB + "\\bin\\psql\" ";
            // The second psql call executes the backup file as SQL with -f, reading its path from
            // BACKUP_FILE.
            StrCommand = StrCommand + "-h \"" + GlobalParams.ip + "\" -p \"" + GlobalParams.DBPort + "\" -U \"" + GlobalParams.user + "\" -d \"" + GlobalParams.dbname + "\" -f \"%BACKUP_FILE%\" ";
            StrCommand += Line;

            temp_file = Path.GetTempFileName();
            File.WriteAllText(temp_file, StrCommand, System.Text.Encoding.GetEncoding(1252));
            File.Copy(temp_file, temp_file + ".bat");
            temp_file += ".bat";

            ProcessStartInfo info = new ProcessStartInfo();
            info.CreateNoWindow = false;
            info.UseShellExecute = true;
            info.FileName = temp_file;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.Arguments = "";
            try
            {
                using (Process exeProcess = Process.Start(info))
                {
                    exeProcess.WaitForExit();
                }
            }
            catch
            {
                return -1;
            }

            return 0;
        }

        
        /// <summary>
        /// Returns false when the file is missing or any line contains "ALTER TABLE". The match is
        /// case-sensitive and found anywhere in a line, including inside data. Otherwise it reads
        /// the whole file and returns true.
        /// </summary>
        static public bool CheckFile(string PathFile)
        {
            string am;
            string wrong_string = "ALTER TABLE";

            if (!File.Exists(PathFile))
            {
                return false;
            }
            FileStream file = new FileStream(PathFile, FileMode.Open, FileAccess.Read, FileShare.Read);
            StreamReader myStreamR = new StreamReader(file);
            myStreamR.DiscardBufferedData();
            myStreamR.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            myStreamR.BaseStream.Position = 0;
            while ((am = myStreamR.ReadLine()) != null)
            {
                if (am.Contains(wrong_string))
                {
                    return false;
                }
            }            

            return true;
        }

        /// <summary>
        /// Writes the five connection values into config.xml in the current directory, first
        /// extracting the embedded copy if none exists. read_config_xml reads from
        /// GlobalParams.AppPath instead, and decrypts username and pass with GlobalParams.EncKey.
        /// For the values to read back, user and pass must already be encrypted with EncryptString
        /// and that key.
        /// </summary>
        static public void SetConfig(string server, string port, string db, string user, string pass)
        {
            string myFile = Environment.CurrentDirectory + "\\config.xml";
            if (!File.Exists(myFile))
            {
                Functions.ExtractToFile("config.xml", myFile);
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(myFile);

            // A missing node makes SelectSingleNode return null, and the assignment throws
            // NullReferenceException.
            doc.SelectSingleNode("Settings/Conexion/server").InnerText = server;
            doc.SelectSingleNode("Settings/Conexion/port").InnerText = port;
            doc.SelectSingleNode("Settings/Conexion/database").InnerText = db;
            doc.SelectSingleNode("Settings/Conexion/username").InnerText = user;
            doc.SelectSingleNode("Settings/Conexion/pass").InnerText = pass;


            doc.Save(myFile);
        }

        /// <summary>
        /// Loads config.xml from AppPath into GlobalParams in the order server, port, database,
        /// then decrypted username and pass. Any failure is swallowed: fields set before it keep
        /// their new values and later ones keep their old values. It returns 1 in every case.
        /// </summary>
        public static int read_config_xml()
        {
            XmlDocument doc = new XmlDocument();

            try
            {
                doc.Load(GlobalParams.AppPath + "\\" + @"config.xml");
                GlobalParams.ip = doc.SelectSingleNode("Settings/Conexion/server").InnerText;
                GlobalParams.DBPort = doc.SelectSingleNode("Settings/Conexion/port").InnerText;
                GlobalParams.dbname = doc.SelectSingleNode("Settings/Conexion/database").InnerText;
                GlobalParams.user = DecryptString(doc.SelectSingleNode("Settings/Conexion/username").InnerText, GlobalParams.EncKey);
                GlobalParams.pass = DecryptString(doc.SelectSingleNode("Settings/Conexion/pass").InnerText, GlobalParams.EncKey);
            }
            catch {
            }

            return 1;
        }
    }
}
