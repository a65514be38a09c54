/*
 * Parses multipart/form-data POST bodies into uploaded files and plain form fields. A nested
 * factory reports whether a request is a multipart POST and creates the parser, which does nothing
 * until its files or content fields are first requested. During Parse, a request reader searches
 * the body and hands the bytes it scans to ReadBodyChunk; these go into the current upload's
 * temporary file stream, or are gathered as text when no upload is open. Each boundary found
 * closes the previous part. Upload objects get cache-file paths that are registered with
 * NETFileParser.IncrementTempFileCounter and released through ReleaseTempFile when the object is
 * disposed.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Torrerix.Intraweb.Units;
using Math = System.Math;

namespace Torrerix.Intraweb
{

[TUnitName("Torrerix.Intraweb.NETFileParser")]
public class FileParser : TAbstractContentParser, IDisposable
{
  [CLSCompliant(false)]
  [ComVisible(false)]
  public class FileParserFactory : TAbstractContentParser.ContentParserClass
  {
    /// <summary>
    /// Shared factory instance, created once by the static constructor below.
    /// </summary>
    public static FileParser.FileParserFactory Instance78;
    public FileParserFactory()
    {
      FInstanceTypeHandle = typeof(FileParser).TypeHandle;
      FClassParent = TAbstractContentParser.ContentParserClass.Instance;
    }
    /// <summary>
    /// Builds the shared instance, then forces FileParser's type initializer to run, which in turn
    /// runs NETFileParser's.
    /// </summary>
    static FileParserFactory()
    {
      Instance78 = new FileParser.FileParserFactory();
      RuntimeHelpers.RunClassConstructor(typeof(FileParser).TypeHandle);
    }

     /// <summary>
     /// Only POST requests qualify. The media type is the text before the first "; ", compared
     /// case-insensitively, so "Multipart/Form-Data; boundary=x" yields true.
     /// </summary>
     public override bool CanParse(TWebRequest AWebRequest)
     {
        bool __Result = false;
        {
          if (AWebRequest.MethodType == TMethodType.mtPost)
          {
            // Copied into a local because Fetch takes the string by ref and shortens it.
            string sVal = AWebRequest.ContentType;
            string s2 = SWStrings.Fetch(ref sVal, "; ", true, true);

            __Result = SysUtils.WideCompareText(s2, "multipart/form-data") == 0;
          }
        }

        return __Result;
     }

     /// <summary>
     /// Only binds the request; the body is not read until GetFiles or GetContentFields runs.
     /// </summary>
     public override object NewContentParser(TWebRequest AWebRequest)
       {
          object __Result;
          {
              __Result = new FileParser(AWebRequest);
          }

          return __Result;
       }

  }


  /// <summary>
  /// Files and ContentFields stay null until Parse runs, and GetFiles and GetContentFields use that
  /// null as their "not parsed yet" test.
  /// </summary>
  internal THTTPFiles Files;
  internal TStrings ContentFields;
  /// <summary>
  /// Part that is receiving body bytes; while it is null, ReadBodyChunk treats the bytes as text.
  /// </summary>
  internal THTTPFile CurrentFile;
  /// <summary>
  /// Text gathered since the last search, either a part's header block or a plain field's value.
  /// </summary>
  internal string CollectedText;
  protected internal bool Disposed_;
  /// <summary>
  /// Callback given to the reader. The count is clamped to the buffer length for the text path, so
  /// a count of 10 with a 6-byte buffer copies 6 bytes, and a negative count copies none.
  /// </summary>
  internal void ReadBodyChunk(ref byte[] buffer, int count)
  {
    if (CurrentFile != null)
    {
      TStream stream = CurrentFile.Stream;
      stream.Write(buffer, count);
    }
    else
    {
      int length = Math.Max(0, Math.Min(count, buffer == null ? 0 : buffer.Length));
      byte[] chunk = new byte[length];
      if (length > 0)
      {
        Array.Copy(buffer, chunk, length);
      }

      string s = NETFileParser.DecodeASCII8(chunk);
      CollectedText = string.Concat(CollectedText, s);
    }
  }

  /// <summary>
  /// Fills both Files and ContentFields in one pass. Each loop iteration first finalizes the part
  /// that ends at the boundary just found, then reads the next part's headers up to the blank line.
  /// </summary>
  protected internal void Parse(TWebRequest Request)
    {
      string fieldName = null;
      string fileName = null;
      this.Files = new THTTPFiles();
      this.ContentFields = new TStringList();
      this.CurrentFile = null;
      TStringList headerLines = new TStringList();
      WebRequestReader reader = new WebRequestReader(Request, new BufferFillHandler(ReadBodyChunk));
      try
      {
        string sBoundary = Request.ContentType;
        // Fetch discards the start of the content type up to its separator, and the remainder is
        // taken as the boundary. "--" is prepended because that is how the boundary appears on
        // delimiter lines in the body.
        SWStrings.Fetch(ref sBoundary, string.Intern(StringDecryptor.DecryptString("", 2041291945)), true, true);
        sBoundary = string.Concat("--", sBoundary);
        int boundaryLength = sBoundary == null ? 0 : sBoundary.Length;
        // Reader positions are 1-based; 0 means "not found".
        int position = 1;

        while (true)
        {
          int boundaryPos = reader.BufferPosEx(sBoundary, position, 2);

          // The finished part is recorded before the end-of-data check, so the last part before
          // the closing boundary is still stored. fieldName is not reset between parts, so it
          // carries over until a later header sets it.
          if ((fieldName == null ? 0 : fieldName.Length) > 0)
          {
            if ((fileName == null ? 0 : fileName.Length) > 0)
            {
              // The stream is closed once the file is stored, so GetStream can later reopen the
              // temp file. Clearing CurrentFile also keeps the finally block from freeing a file
              // that Files now holds.
              Files.Items.Add(CurrentFile);
              CurrentFile.CloseStream();
              CurrentFile = null;
              ContentFields.Add(string.Concat(fieldName, string.Intern(StringDecryptor.DecryptString("", 333130461)), SysUtils.Trim(fileName)));
            }
            else
            {
              // A file object was opened by a content-type header but no file name was given, so
              // the part is treated as a plain field and the object is discarded.
              if (CurrentFile != null)
              {
                object cc = CurrentFile;
                SysUtils.FreeAndNil(ref cc);
                CurrentFile = cc as THTTPFile;
              }

              ContentFields.Add(string.Concat(fieldName, string.Intern(StringDecryptor.DecryptString("", 874574076)), SysUtils.Trim(CollectedText)));
              CollectedText = "";
            }
          }

          // No further boundary: the data is finished.
          if (boundaryPos <= 0)
            break;

          // Finds the blank line that ends the part headers. The bytes scanned in between become
          // CollectedText and are read as header lines.
          position = reader.BufferPosEx("\r\n\r\n", boundaryPos + boundaryLength, 0);
          if (position == 0)
            break;

          // Skips the four CR/LF bytes so the next search starts at the part's data.
          position = position + 4;
          headerLines.Text = SysUtils.Trim(CollectedText);
          CollectedText = "";
          fileName = "";

          int count = headerLines.Count - 1;
          for (int i = 0; i <= count; i++)
          {
            string p = headerLines.get_Strings(i);
            while ((p == null ? 0 : p.Length) > 0)
            {
              // Each header line is consumed one ";"-separated token at a time until nothing is
              // left.
              string s2 = SWStrings.Fetch(ref p, ";", true, true);

              // continue returns to the token loop, with p already shortened by the Fetch above.
              if (Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 535001571)), s2) > 0)
                continue;

              if (Elrevia.Delphi.Units.System.Pos("filename", s2) > 0)
              {
                SWStrings.Fetch(ref s2, string.Intern(StringDecryptor.DecryptString("", 229997229)), true, true);
                fileName = s2;
                // Surrounding quotes are removed and any directory part is dropped. Substring
                // keeps everything except the first and last characters, so a value of two quotes
                // becomes an empty name.
                if ((fileName == null ? 0 : fileName.Length) > 0 && fileName[0] == '"' && fileName[fileName.Length - 1] == '"')
                {
                  fileName = SysUtils.ExtractFileName(fileName.Substring(1, Math.Max(fileName.Length - 2, 0)));
                }
              }
              else if (Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 611221113)), s2) > 0)
              {
                SWStrings.Fetch(ref s2, string.Intern(StringDecryptor.DecryptString("", 75545540)), true, true);
                fieldName = s2;
                if ((fieldName == null ? 0 : fieldName.Length) > 0 && fieldName[0] == '"' && fieldName[fieldName.Length - 1] == '"')
                {
                  fieldName = fieldName.Substring(1, Math.Max(fieldName.Length - 2, 0));
                }
              }
              else if (Elrevia.Delphi.Units.System.Pos(string.Intern(StringDecryptor.DecryptString("", 1003857950)), s2) > 0)
              {
                SWStrings.Fetch(ref s2, string.Intern(StringDecryptor.DecryptString("", 1863639992)), true, true);
                // The file object takes fieldName and fileName as they stand at this point, so
                // they must appear in earlier header tokens of the same part.
                CurrentFile = new THTTPFile(fieldName, fileName, s2);
              }
            }
          }

          // A file part with no content-type header still gets a file object, with an empty MIME
          // type.
          if (CurrentFile == null && (fileName == null ? 0 : fileName.Length) > 0)
            CurrentFile = new THTTPFile(fieldName, fileName, "");
        }
      }
      finally
      {
        // Frees any part left open when the loop stops or throws. Files already stored in Files
        // were detached from CurrentFile and are not affected.
        object cc = CurrentFile;
        SysUtils.FreeAndNil(ref cc);
        CurrentFile = cc as THTTPFile;

        object lines = headerLines;
        SysUtils.FreeAndNil(ref lines);
        headerLines = lines as TStringList;

        object readerObject = reader;
        SysUtils.FreeAndNil(ref readerObject);
        reader = readerObject as WebRequestReader;
      }
    }

  /// <summary>
  /// Files is assigned at the start of Parse, so if parsing throws, the partly filled collection is
  /// returned on later calls and Parse is not run again.
  /// </summary>
  protected internal override TAbstractWebRequestFiles GetFiles()
    {
      TAbstractWebRequestFiles Result_= default;
      {
        if (Files is null)
        {
          Parse(WebRequest);
        }

        Result_ = Files;
        
      }

      return Result_;
    }

    /// <summary>
    /// The same single Parse serves both getters, so whichever is called second reuses the result.
    /// </summary>
    protected internal override TStrings GetContentFields()
    {
      TStrings Result_= default;
      {
        if (ContentFields is null)
        {
          Parse(WebRequest);
        }

        Result_ = ContentFields;
        
      }

      return Result_;
    }

    /// <summary>
    /// Disposed_ makes repeat calls do nothing.
    /// </summary>
    public virtual void Dispose()
    {
      {
        if (!Disposed_)
        {
          {
            Files?.Free();
            ContentFields?.Free();
            Disposed_ = true;
          }
        }

      }
    }

    static FileParser() { RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NETFileParser).TypeHandle); }
    public FileParser(TWebRequest AWebRequest) : base(AWebRequest) {  }
}

[TUnitName("Torrerix.Intraweb.NETFileParser")]
public class THTTPFiles : TAbstractWebRequestFiles, IDisposable
{
  [CLSCompliant(false)]
  [ComVisible(false)]
  public class THTTPFilesFactory : TAbstractWebRequestFiles.TAbstractWebRequestFilesMetaclass
  {
    public static THTTPFiles.THTTPFilesFactory Instance151;
    public THTTPFilesFactory()
    {
      FInstanceTypeHandle = typeof(THTTPFiles).TypeHandle;
      FClassParent = TAbstractWebRequestFiles.TAbstractWebRequestFilesMetaclass.Instance;
    }
    static THTTPFilesFactory()
    {
      Instance151 = new THTTPFiles.THTTPFilesFactory();
      RuntimeHelpers.RunClassConstructor(typeof(THTTPFiles).TypeHandle);
    }

     public override object CreateInstance()
       {
          object __Result;
          {
              __Result = new THTTPFiles();
          }

          return __Result;
       }

  }

  internal TObjectList Items;
  protected internal bool Disposed_;
  /// <summary>
  /// Items is created in the constructor, so the count is 0 rather than an error for an empty
  /// collection.
  /// </summary>
  protected internal override int GetCount()
  {
    int __Result;
    {
      __Result = Items.Count;
      
    }

    return __Result;
  }
  
  /// <summary>
  /// Yields null when the stored object is not a TAbstractWebRequestFile.
  /// </summary>
  protected internal override TAbstractWebRequestFile GetItem(int I)
    {
      TAbstractWebRequestFile __Result;
      {
        __Result = Items[I] as TAbstractWebRequestFile;
        
      }

      return __Result;
    }
    
  
  public THTTPFiles() : base()
    {
        this.Items = new TObjectList();
    }

    public virtual void Dispose()
    {
      {
        if (!Disposed_)
        {
          
          {
            object c = Items;
            SysUtils.FreeAndNil(ref c);

            Items = c as TObjectList;
            
          }

          Disposed_ = true;
        }

      }
    }

    /// <summary>
    /// Appends copies of a THTTPFiles source's entries without clearing existing ones. Any other
    /// source, or null, is ignored. Each copy is pointed at the source's temp file after the source
    /// stream is closed, so the copy reopens that file when it is read.
    /// </summary>
    public void Assign(TAbstractWebRequestFiles ASource)

    {
      {
        if ((ASource != null) && ASource is THTTPFiles)
        {
          THTTPFiles source = (THTTPFiles)ASource;
          // Inclusive upper bound; an empty source gives -1 and no iterations.
          int count = source.Items.Count - 1;

          for (int i = 0; i <= count; i++)
          {
            THTTPFile _File_ = Items[Items.Add(new THTTPFile())] as THTTPFile;

            _File_.FormFieldName = source[i].FieldName;
            _File_.MimeType = source[i].ContentType;
            _File_.OriginalFileName = source[i].FileName;
            (source[i] as THTTPFile).CloseStream();

            _File_.TmpStreamName = (source[i] as THTTPFile).TempFilePath;
          }
        }
      }
    }

    static THTTPFiles() { RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NETFileParser).TypeHandle); }

}

[TUnitName("Torrerix.Intraweb.NETFileParser")]
public class THTTPFile : TAbstractWebRequestFile, IDisposable
{
  [CLSCompliant(false)]
  [ComVisible(false)]
  public class THTTPFileFactory : TAbstractWebRequestFile.TAbstractWebRequestFileMetaclass
  {
    public static THTTPFile.THTTPFileFactory Instance150;
    public THTTPFileFactory()
    {
      FInstanceTypeHandle = typeof(THTTPFile).TypeHandle;
      FClassParent = TAbstractWebRequestFile.TAbstractWebRequestFileMetaclass.Instance;
    }
    static THTTPFileFactory()
    {
      Instance150 = new THTTPFile.THTTPFileFactory();
      RuntimeHelpers.RunClassConstructor(typeof(THTTPFile).TypeHandle);
    }

     public override object CreateInstance()
       {
          object __Result;
          {
              __Result = new THTTPFile();
          }

          return __Result;
       }

     public virtual object CreateInstance(string AFieldName, string AFileName, string AContentType)
       {
          object __Result;
          {
              __Result = new THTTPFile(AFieldName, AFileName, AContentType);
          }

          return __Result;
       }

     public virtual object CreateInstance(THTTPFile AHTTPFile)
       {
          object __Result;
          {
              __Result = new THTTPFile(AHTTPFile);
          }

          return __Result;
       }

  }

  /// <summary>
  /// FileStream is opened lazily by GetStream, and CloseStream sets it back to null.
  /// </summary>
  internal string FormFieldName;
  internal string MimeType;
  internal string OriginalFileName;
  internal TStream FileStream;
  internal string TempFilePath;
  protected internal bool Disposed_;
  internal void SetTempFilePath([In] string Value)
    {
      {
        TempFilePath = Value;
      }
    }
    protected internal override string GetFieldName()
    {
      string __Result;
      {
        __Result = FormFieldName;
        
      }

      return __Result;
    }
    
  protected internal override string GetFileName()
    {
      string __Result;
      {
        __Result = OriginalFileName;
        
      }

      return __Result;
    }
    
  /// <summary>
  /// Reopens the temp file whenever the stream was closed, for example after Parse or Assign closed
  /// it.
  /// </summary>
  protected internal override TStream GetStream()
    {
      TStream __Result;
      {
        if (FileStream is null)
        {
          FileStream = new TFileStream(TempFilePath, (ushort)0);
        }

        __Result = FileStream;
        
      }

      return __Result;
    }
    
  protected internal override string GetContentType()
    {
      string __Result;
      {
        __Result = MimeType;
        
      }

      return __Result;
    }
    
  /// <summary>
  /// The stream size is cast to int, and reading Size opens the stream if it is closed.
  /// </summary>
  protected internal int GetFileSize()
    {
      int __Result;
      {
        __Result = (int)Stream.Size;
        
      }

      return __Result;
    }
    
  protected internal string TmpStreamName { [param: In] set { SetTempFilePath(value); } }
    
  /// <summary>
  /// Each new file gets its own cache-file path, registered so that Dispose can release it.
  /// </summary>
  public THTTPFile() : base()
    {
      this.TempFilePath = ServerControllerBase.NewCacheFile(ServerControllerBase.ServerControllerFactory.Instance212, string.Intern(StringDecryptor.DecryptString("", 1479092628)), false);

      NETFileParser.IncrementTempFileCounter(TempFilePath);

    }

  /// <summary>
  /// Opens the stream into which ReadBodyChunk writes the part's bytes.
  /// </summary>
  public THTTPFile(string AFieldName, string AFileName, string AContentType) : this()
    {
      this.FormFieldName = AFieldName;
      this.OriginalFileName = AFileName;
      this.MimeType = AContentType;
      this.FileStream = new TFileStream(TempFilePath, (ushort)65535);

    }

    /// <summary>
    /// Shares the other file's temp path and registers it again, so each holder's Dispose releases
    /// it once. The stream is left null and opened on first use.
    /// </summary>
    public THTTPFile(THTTPFile AHTTPFile) : base()
    {
      this.FormFieldName = AHTTPFile.FormFieldName;
      this.OriginalFileName = AHTTPFile.OriginalFileName;
      this.MimeType = AHTTPFile.MimeType;
      this.FileStream = null;
      this.TempFilePath = AHTTPFile.TempFilePath;
      NETFileParser.IncrementTempFileCounter(TempFilePath);

    }
    
  /// <summary>
  /// The stream is freed before the temp file is released; Disposed_ makes repeat calls do nothing.
  /// </summary>
  public virtual void Dispose()
    {
      {
        if (!Disposed_)
        {
          
          {
            object c = FileStream;
            SysUtils.FreeAndNil(ref c);

            FileStream = c as TStream;
            
          }

          NETFileParser.ReleaseTempFile(TempFilePath);

          Disposed_ = true;
        }

      }
    }

    public void CloseStream()
    {
      object c = FileStream;
      SysUtils.FreeAndNil(ref c);

      FileStream = c as TStream;
      
    }
    
    /// <summary>
    /// The target file stream is freed even when copying throws.
    /// </summary>
    public void SaveToFile(string AFileName)
    {
      {
        
        TFileStream FS = new TFileStream(AFileName, (ushort)65535);

        try
          {
          {
            SaveToStream(FS);

          }
        }
        finally
          {
            {
              object c = FS;
              SysUtils.FreeAndNil(ref c);

              FS = c as TFileStream;
              
            }
          }
      }
    }

    /// <summary>
    /// Rewinds first, so the whole content is copied whatever the stream's current position is.
    /// </summary>
    public void SaveToStream(TStream AStream)

    {
      {
        Stream.Position = 0L;

        AStream.CopyFrom(Stream, Stream.Size);
      }
    }

    [Browsable(false)]
    public int Size => GetFileSize();
    
        static THTTPFile() { RuntimeHelpers.RunClassConstructor(typeof(Torrerix.Intraweb.Units.NETFileParser).TypeHandle); }

}

}
