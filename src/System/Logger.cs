namespace System
{
    public static class Logger
    {
        public static System.Exception ExceptionLogToFile_(this System.Exception ex, string logFolderName = "Log", string logFileName = "ErrorLog.txt")
        {
            LogFile(GetExceptionLogMessages(ex), logFolderName, logFileName);

            return ex;
        }

        public static System.Exception ExceptionLogToFile_(this System.Exception ex, string path, string logFolderName = "Log", string logFileName = "ErrorLog.txt")
        {
            LogFile(GetExceptionLogMessages(ex), path, logFolderName, logFileName);

            return ex;
        }

        public static string LogToFile_(this string value, string logFolderName = "Log", string logFileName = "Log.txt")
        {
            LogFile(value, logFolderName, logFileName);

            return value;
        }

        public static string LogToFile_(this string value, string path, string logFolderName = "Log", string logFileName = "Log.txt")
        {
            LogFile(value, path, logFolderName, logFileName);

            return value;
        }

        public static string ErrorLogToFile_(this string value, string logFolderName = "Log", string logFileName = "ErrorLog.txt")
        {
            LogFile(value, logFolderName, logFileName);

            return value;
        }

        public static string ErrorLogToFile_(this string value, string path, string logFolderName = "Log", string logFileName = "ErrorLog.txt")
        {
            LogFile(value, path, logFolderName, logFileName);

            return value;
        }


        private static string GetExceptionLogMessages(System.Exception ex)
        {
            return $"\r\n-------> Exception Occured! *******************************************************\r\n-------> Message:\r\n{ex.Message}{(ex.Data is not null && ex.Data.Count > 0 ? "\r\n\r\n-------> Data:" + Attach.Run_(ex, (rException)=> {

    string result = "";
    foreach (var item in rException.Data.Keys)
        result += $"{Environment.NewLine}" + "{Key: \"" + item.ToString() + "\", Value: \"" + rException.Data[item] + "\", Type: \"" + rException.Data[item]?.GetType().FullName +"\"}";
    return result;
}) : "")}\r\n{(ex.InnerException != null ? GetExceptionLogMessages(ex.InnerException, 1) : "")}\r\n-------> StackTrace:\r\n{ex.StackTrace ?? ""}\r\n***********************************************************************************\r\n";
        }

        private static string GetExceptionLogMessages(System.Exception ex, int lvl)
        {
            return $"\r\n-------> Inner Exception[{lvl}]:\r\n-------> Message[{lvl}]:\r\n{ex.Message}{(ex.Data is not null && ex.Data.Count > 0 ? $"\r\n\r\n-------> Data[{lvl}]:" + Attach.Run_(ex, (rException) =>
{

    string result = "";
    foreach (var item in rException.Data.Keys)
        result += $"{Environment.NewLine}" + "{Key: \"" + item.ToString() + "\", Value: \"" + rException.Data[item] + "\", Type: \"" + rException.Data[item]?.GetType().FullName +"\"}";
    return result;
}) : "")}\r\n{(ex.InnerException != null ? GetExceptionLogMessages(ex.InnerException, lvl + 1) : "")}\r\n-------> StackTrace[{lvl}]:\r\n{ex.StackTrace ?? ""}\r\n";
        }

        private static void LogFile(string value, string logFolderName, string fileName)
        {
            LogFile(value, System.IO.Directory.GetCurrentDirectory(), logFolderName, fileName);
        }
        private static void LogFile(string value, string path, string logFolderName, string fileName)
        {
            string _value = string.Format("{0:yyyy.MM.dd HH:mm:ss}", System.DateTime.Now) + " --> " + value;

            string _path = System.IO.Path.Combine(path, logFolderName, string.Format("{0:yyyy.MM.dd}", System.DateTime.Now));
            if (!System.IO.Directory.Exists(_path))
            {
                System.IO.Directory.CreateDirectory(_path);
            }

            _path = System.IO.Path.Combine(_path, fileName);

            if (!System.IO.File.Exists(_path))
            {
                using (var strm = new System.IO.StreamWriter(System.IO.File.Open(_path, System.IO.FileMode.CreateNew), System.Text.Encoding.GetEncoding("UTF-8")))
                {
                    strm.WriteLine(_value);
                    strm.Close();
                }
            }
            else
            {
                var strm = new System.IO.StreamWriter(_path, true);
                strm.WriteLine(_value);
                strm.Close();
            }
        }
    }
}
