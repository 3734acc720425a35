// What 011's files call and no file defines, written from their callers: the desktop receipt builder, the
// program's globals, the file helpers and the CSV writer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using xCore.Forms.xGateway;

namespace xCore.Forms
{
    public sealed partial class solvodexCoreF
    {
        /// <summary>The receipts last built for the merchant and the customer.</summary>
        public static Receipt Global_RegisterReceipt = new Receipt { IsMerchantCopy = true };
        public static Receipt Global_CustomerReceipt = new Receipt();

        /// <summary>The eWIC balances printed with an EBT receipt.</summary>
        public static List<EwicBalance> Receipt_EBTW_RemainingBalance = new List<EwicBalance>();
    }

    public static class GlobalMethods
    {
        /// <summary>The gateway addresses of the online configuration (test and production).</summary>
        public static string xGateway_UAT_URL;
        public static string xGateway_PRD_URL;

        public static readonly FileSystem fso = new FileSystem();
    }

    /// <summary>File operations by path.</summary>
    public class FileSystem
    {
        public bool FileExists(string path) => File.Exists(path);
        public void DeleteFile(string path) => File.Delete(path);
        public void CopyFile(string source, string destination, bool overwrite) => File.Copy(source, destination, overwrite);
        public void MoveFile(string source, string destination) => File.Move(source, destination);
    }

    public static class CoreControl
    {
        public static class xResources
        {
            /// <summary>The folder the user's signature images are kept in (created when missing).</summary>
            public static Folder Directory_UserDefined_Signatures()
                => new Folder(Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "xCore", "Signatures")).FullName);
        }
    }

    public class Folder
    {
        private readonly string FolderPath;

        public Folder(string path)
        {
            FolderPath = path;
        }

        /// <summary>The paths of the files in the folder.</summary>
        public string[] GetFiles() => Directory.GetFiles(FolderPath);
    }

    public static class CsvWriter
    {
        /// <summary>One line per row, its values joined by separator; a value holding the separator, a quote or a line break is quoted.</summary>
        public static void Write(string path, List<string[]> rows, char separator)
        {
            string Cell(string value) => value == null || value.IndexOfAny(new[] { separator, '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
            File.WriteAllLines(path, rows.Select(row => string.Join(separator.ToString(), row.Select(Cell))));
        }
    }

    public static class DictionaryLinesExtensions
    {
        /// <summary>Line n (from 1) of the lines; null when there is none.</summary>
        public static string Value(this solvodexDictionaryLines lines, int n) => lines.TryGetValue(n.ToString(), out var line) ? line : null;

        /// <summary>Adds a line after the last.</summary>
        public static void Add(this solvodexDictionaryLines lines, string line) => lines[(lines.Count + 1).ToString()] = line;

        /// <summary>Adds the other lines after the last, in their order.</summary>
        public static void ConcatenateLines(this solvodexDictionaryLines lines, solvodexDictionaryLines other)
        {
            for (var n = 1; n <= other.Count; n++) lines.Add(other.Value(n));
        }
    }
}

namespace xCore.Forms.My.Resources
{
    public static class Resources
    {
        /// <summary>Days between program update checks.</summary>
        public static string ProgramUpdateDays => "30";
    }
}

namespace xCore.Forms.xGateway
{
    /// <summary>
    /// A receipt being printed, line by line, over the gateway receipt's fields: its copy (-1 the receipt itself, else the copy number),
    /// the template's header and footer lines, the transaction's values and the signature lines.
    /// </summary>
    public class Receipt : xCore.xGateway.Receipt
    {
        private readonly solvodexDictionaryLines Lines = new solvodexDictionaryLines();

        public int Copy = -1;
        public bool IsMerchantCopy;
        public bool HasEBT;
        public Transaction.Response Response;
        public Template ReceiptTemplate = new Template();
        public string SignatureLine1;
        public string SignatureLine2 = "X____________________________";
        public string SignatureLine3;

        public class Template
        {
            public bool Disabled;
            public string Header1, Header2, Header3, Footer1, Footer2, Footer3;
        }

        public int Count => Lines.Count;

        public void Add(string line) => Lines.Add(line);
        public void Add(string label, string value) => Lines.Add(label + ": " + value);
        public void AddMessage(string message) => Lines.Add(message);
        public void AddHeader1() => AddIfAny(ReceiptTemplate.Header1);
        public void AddHeader2() => AddIfAny(ReceiptTemplate.Header2);
        public void AddHeader3() => AddIfAny(ReceiptTemplate.Header3);
        public void AddFooter1() => AddIfAny(ReceiptTemplate.Footer1);
        public void AddFooter2() => AddIfAny(ReceiptTemplate.Footer2);
        public void AddFooter3() => AddIfAny(ReceiptTemplate.Footer3);
        public void AddApprovalCode() => Add("Approval Code", Response?.ApprovalCode);
        public void AddTransactionId() => Add("Transaction ID", Response?.TransactionId);
        public void AddAuthorizedAmount() => Add(xGatewayReceipt.MSG_Amount, Response?.AuthAmount);
        public void AddTransactionAmount() => Add(xGatewayReceipt.MSG_Amount, Response?.AuthAmount);

        /// <summary>Two blank lines and the signature lines, unless the template is disabled.</summary>
        public void AddSignature()
        {
            if (ReceiptTemplate.Disabled) return;
            Lines.Add("");
            Lines.Add("");
            AddIfAny(SignatureLine1);
            Lines.Add(SignatureLine2);
            AddIfAny(SignatureLine3);
        }

        /// <summary>The lines to print in language; the receipt's texts are English and no file holds another language's, so they stay as written.</summary>
        public solvodexDictionaryLines Translate(EnumLanguage language)
        {
            var lines = new solvodexDictionaryLines();
            lines.ConcatenateLines(Lines);
            return lines;
        }

        private void AddIfAny(string line)
        {
            if (!string.IsNullOrEmpty(line)) Lines.Add(line);
        }
    }
}
