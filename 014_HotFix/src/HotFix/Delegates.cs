namespace HotFix
{
    /// <summary>
    /// Callbacks shared by the wizard and every operation assembly.
    /// </summary>
    public delegate void LoggerFunc(string str);
    public delegate void ProgressEventFunc(ProgressEvent evt);
    public delegate void OperatonFunction();
    public delegate string GetFileToCheckFunction();
    public delegate string GetSettingFunc(string name);
}
