// Stands in for the java.lang, java.io, java.net and java.util classes of the Java runtime (as IKVM exposed them)
// that the program calls; backed by the .NET base library.
using System.IO;

namespace java.lang
{
    /// <summary>java.lang.Exception: a .NET exception with Java's getMessage().</summary>
    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }

        public Exception(string message, System.Exception cause) : base(message, cause) { }

        public string getMessage()
        {
            return this.Message;
        }
    }

    public class IllegalArgumentException : Exception
    {
        public IllegalArgumentException(string message) : base(message) { }
    }
}

namespace java.io
{
    public class IOException : java.lang.Exception
    {
        public IOException(string message) : base(message) { }

        public IOException(string message, System.Exception cause) : base(message, cause) { }
    }

    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    /// <summary>java.io.File: a path name.</summary>
    public class File
    {
        private readonly string path;

        public File(string path)
        {
            this.path = path;
        }

        public bool exists()
        {
            return System.IO.File.Exists(this.path) || Directory.Exists(this.path);
        }

        public bool isDirectory()
        {
            return Directory.Exists(this.path);
        }

        public string getAbsolutePath()
        {
            return Path.GetFullPath(this.path);
        }

        public string getPath()
        {
            // Returns the path exactly as it was given. Java's File normalizes its path when it is
            // made, dropping a trailing separator and doubled separators.
            return this.path;
        }

        public string getName()
        {
            return Path.GetFileName(this.path.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
        }

        /// <summary>Opens the file with open; a failure is Java's FileNotFoundException.</summary>
        internal Stream Open(System.Func<string, Stream> open)
        {
            try
            {
                return open(this.path);
            }
            catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException)
            {
                throw new FileNotFoundException(this.path + " (" + e.Message + ")");
            }
        }

        public override string ToString()
        {
            return this.path;
        }
    }

    /// <summary>java.io.InputStream over a .NET stream.</summary>
    public class InputStream
    {
        internal readonly Stream Stream;

        internal InputStream(Stream stream)
        {
            this.Stream = stream;
        }

        public void close()
        {
            this.Stream.Dispose();
        }
    }

    public class FileInputStream : InputStream
    {
        public FileInputStream(File file) : base(file.Open(System.IO.File.OpenRead)) { }
    }

    /// <summary>java.io.OutputStream over a .NET stream.</summary>
    public abstract class OutputStream
    {
        internal readonly Stream Stream;

        protected OutputStream(Stream stream)
        {
            this.Stream = stream;
        }

        public void close()
        {
            this.Stream.Dispose();
        }
    }

    public class FileOutputStream : OutputStream
    {
        public FileOutputStream(string name) : base(new File(name).Open(System.IO.File.Create)) { }
    }

    /// <summary>java.io.Reader over a .NET TextReader.</summary>
    public abstract class Reader
    {
        internal readonly TextReader TextReader;

        protected Reader(TextReader reader)
        {
            this.TextReader = reader;
        }

        public void close()
        {
            this.TextReader.Dispose();
        }
    }

    public class StringReader : Reader
    {
        public StringReader(string text) : base(new System.IO.StringReader(text)) { }
    }

    /// <summary>java.io.Writer over a .NET TextWriter.</summary>
    public abstract class Writer
    {
        internal readonly TextWriter TextWriter;

        protected Writer(TextWriter writer)
        {
            this.TextWriter = writer;
        }

        public void close()
        {
            this.TextWriter.Flush();
        }
    }

    public class StringWriter : Writer
    {
        public StringWriter() : base(new Utf8StringWriter()) { }

        /// <summary>dotNetRDF declares the TextWriter's encoding in XML; Sesame's writers declare UTF-8, not .NET's UTF-16.</summary>
        private class Utf8StringWriter : System.IO.StringWriter
        {
            public override System.Text.Encoding Encoding
            {
                get { return new System.Text.UTF8Encoding(false); }
            }
        }

        public override string ToString()
        {
            return this.TextWriter.ToString();
        }
    }
}

namespace java.net
{
    /// <summary>java.net.URL: file: and http(s): locations.</summary>
    public class URL
    {
        private readonly System.Uri uri;

        public URL(string spec)
        {
            if (!System.Uri.TryCreate(spec, System.UriKind.Absolute, out this.uri))
            {
                throw new MalformedURLException("no protocol: " + spec);
            }
        }

        public java.io.InputStream openStream()
        {
            try
            {
                if (this.uri.IsFile)
                {
                    return new java.io.InputStream(System.IO.File.OpenRead(this.uri.LocalPath));
                }
                var request = System.Net.WebRequest.Create(this.uri);
                return new java.io.InputStream(request.GetResponse().GetResponseStream());
            }
            catch (System.Exception e) when (e is System.IO.IOException || e is System.Net.WebException || e is System.UnauthorizedAccessException || e is System.NotSupportedException)
            {
                throw new java.io.IOException(e.Message, e);
            }
        }

        public override string ToString()
        {
            return this.uri.OriginalString;
        }
    }

    public class MalformedURLException : java.io.IOException
    {
        public MalformedURLException(string message) : base(message) { }
    }
}

namespace java.util
{
    using System.Collections.Generic;
    using System.Linq;

    public interface Iterator
    {
        bool hasNext();

        object next();
    }

    public interface Collection : IEnumerable<object>
    {
        Iterator iterator();

        int size();

        bool contains(object o);
    }

    public interface List : Collection
    {
    }

    public interface Set : Collection
    {
    }

    public interface Map
    {
        object put(object key, object value);

        object get(object key);

        Set keySet();
    }

    /// <summary>Iterator over a .NET enumerator.</summary>
    internal class EnumeratorIterator : Iterator
    {
        private readonly IEnumerator<object> enumerator;
        private bool ready;
        private bool more;

        public EnumeratorIterator(IEnumerable<object> items)
        {
            this.enumerator = items.GetEnumerator();
        }

        public bool hasNext()
        {
            if (!this.ready)
            {
                this.more = this.enumerator.MoveNext();
                this.ready = true;
            }
            return this.more;
        }

        public object next()
        {
            if (!this.hasNext())
            {
                // Java's Iterator.next throws java.util.NoSuchElementException here; this stub
                // throws .NET's InvalidOperationException instead.
                throw new System.InvalidOperationException("no more elements");
            }
            this.ready = false;
            return this.enumerator.Current;
        }
    }

    /// <summary>Base of ArrayList and HashSet: a collection over a .NET list, filled when made.</summary>
    public abstract class AbstractCollection : Collection
    {
        private readonly List<object> items;

        internal AbstractCollection(IEnumerable<object> items)
        {
            this.items = new List<object>(items);
        }

        public Iterator iterator() { return new EnumeratorIterator(this.items); }

        public int size() { return this.items.Count; }

        public bool contains(object o) { return this.items.Contains(o); }

        public IEnumerator<object> GetEnumerator() { return this.items.GetEnumerator(); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }
    }

    public class ArrayList : AbstractCollection, List
    {
        public ArrayList() : base(new object[0]) { }

        public ArrayList(IEnumerable<object> items) : base(items) { }
    }

    public class HashSet : AbstractCollection, Set
    {
        public HashSet(IEnumerable<object> items) : base(items.Distinct()) { }
    }

    /// <summary>java.util.HashMap (insertion ordered, null keys not supported).</summary>
    public class HashMap : Map
    {
        private readonly Dictionary<object, object> entries = new Dictionary<object, object>();
        private readonly List<object> keys = new List<object>();

        public object put(object key, object value)
        {
            object old;
            if (!this.entries.TryGetValue(key, out old))
            {
                this.keys.Add(key);
            }
            this.entries[key] = value;
            return old;
        }

        public object get(object key)
        {
            object value;
            return key != null && this.entries.TryGetValue(key, out value) ? value : null;
        }

        public Set keySet()
        {
            // Returns a copy taken now. Java's HashMap.keySet is a live view of the map, so it
            // reflects later puts; this copy does not.
            return new HashSet(this.keys);
        }
    }
}
