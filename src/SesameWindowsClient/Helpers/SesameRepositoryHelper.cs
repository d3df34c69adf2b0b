using System;
using System.IO;
using System.Text.RegularExpressions;
using org.openrdf.model;
using org.openrdf.repository;
using org.openrdf.repository.config;
using org.openrdf.repository.http;
using org.openrdf.repository.manager;
using com.ontotext.trree.owlim_ext.config;
using SesameWindowsClient.Definitions;

namespace SesameWindowsClient.Helpers
{
    /// <summary>
    /// Holds the state of the client's connection: the repository managers, the current repository and the data folder.
    /// </summary>
    public static class SesameRepositoryHelper
    {
        private const string MemoryStoreType = "openrdf:MemoryStore";
        private const string NativeStoreType = "openrdf:NativeStore";
        private const string RdfsInferencerType = "openrdf:ForwardChainingRDFSInferencer";
        private const string DirectTypeInferencerType = "openrdf:DirectTypeHierarchyInferencer";

        /// <summary>
        /// Marker file that a Sesame native store keeps in its data folder.
        /// </summary>
        private const string NativeStoreMarkerFile = "nativerdf.ver";

        /// <summary>
        /// File in the default data folder that remembers the data folder chosen by the user.
        /// </summary>
        private const string DataStorageSettingFile = "DataStorageBaseDir.txt";

        private static readonly ValueFactory valueFactory = new ValueFactory();

        private static string dataStorageBaseDir;
        private static LocalRepositoryManager localRepositoryManager;
        private static RemoteRepositoryManager remoteRepositoryManager;
        private static string serverUrl;
        private static string username;
        private static string password;

        private static Repository currentRepository;
        private static bool currentRepositoryIsRemote;
        private static bool currentRepositoryIsOwned;

        #region Data folder
        private static string DefaultDataStorageBaseDir
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                    + Path.DirectorySeparatorChar + "SesameWindowsClient";
            }
        }

        /// <summary>
        /// Folder for the local repositories, the recent server URLs and the import logs. The choice is kept across restarts.
        /// </summary>
        public static string DataStorageBaseDir
        {
            get
            {
                if (dataStorageBaseDir == null)
                {
                    string dir = DefaultDataStorageBaseDir;
                    string settingFile = dir + Path.DirectorySeparatorChar + DataStorageSettingFile;
                    if (File.Exists(settingFile))
                    {
                        string chosen = File.ReadAllText(settingFile).Trim();
                        if (chosen.Length > 0)
                        {
                            dir = chosen;
                        }
                    }
                    Directory.CreateDirectory(dir);
                    dataStorageBaseDir = dir;
                }
                return dataStorageBaseDir;
            }
            set
            {
                Directory.CreateDirectory(value);
                Directory.CreateDirectory(DefaultDataStorageBaseDir);
                File.WriteAllText(DefaultDataStorageBaseDir + Path.DirectorySeparatorChar + DataStorageSettingFile, value);
                dataStorageBaseDir = value;

                // the local repositories now come from the new folder
                if (localRepositoryManager != null)
                {
                    localRepositoryManager.shutDown();
                    localRepositoryManager = null;
                }
                InitializeLocalRepositoryManager();
            }
        }
        #endregion

        #region Repository managers
        public static LocalRepositoryManager LocalRepositoryManager
        {
            get { return localRepositoryManager; }
        }

        /// <summary>
        /// Creates the manager of the repositories in the data folder, unless it exists already.
        /// </summary>
        public static void InitializeLocalRepositoryManager()
        {
            if (localRepositoryManager != null)
            {
                return;
            }

            try
            {
                LocalRepositoryManager manager = new LocalRepositoryManager(new java.io.File(DataStorageBaseDir));
                manager.initialize();
                localRepositoryManager = manager;
            }
            catch (Exception ex)
            {
                throw new SesameWindowsClientException("Could not open the local repositories: " + ex.Message, ex);
            }
        }

        public static string ServerUrl
        {
            set
            {
                serverUrl = value;
                username = null;
                password = null;
                remoteRepositoryManager = null;
            }
        }

        public static string Username
        {
            set
            {
                username = value;
                remoteRepositoryManager = null;
            }
        }

        public static string Password
        {
            set
            {
                password = value;
                remoteRepositoryManager = null;
            }
        }

        /// <summary>
        /// Manager of the repositories on the Sesame server at ServerUrl, created on first use.
        /// </summary>
        public static RemoteRepositoryManager RemoteRepositoryManager
        {
            get
            {
                if (remoteRepositoryManager == null)
                {
                    RemoteRepositoryManager manager = new RemoteRepositoryManager(serverUrl);
                    if (username != null)
                    {
                        manager.setUsernameAndPassword(username, password);
                    }
                    manager.initialize();
                    remoteRepositoryManager = manager;
                }
                return remoteRepositoryManager;
            }
        }
        #endregion

        #region Current repository
        public static Repository CurrentRepository
        {
            get { return currentRepository; }
        }

        public static string CurrentRepositoryID { get; set; }

        public static bool CurrentRepositoryIsRemote
        {
            get { return currentRepository != null && currentRepositoryIsRemote; }
        }

        public static bool CurrentRepositoryIsLocal
        {
            get { return currentRepository != null && !currentRepositoryIsRemote; }
        }

        /// <summary>
        /// Every repository the client opens takes its changes through commit and rollback on its connection.
        /// </summary>
        public static bool IsCommitSupported
        {
            get { return currentRepository != null; }
        }

        public static ValueFactory ValueFactory
        {
            get { return valueFactory; }
        }

        /// <summary>
        /// Makes a repository the current one.
        /// </summary>
        /// <param name="repository">the repository; callers initialize it themselves</param>
        /// <param name="isRemote">true for a repository on a server (Sesame, SPARQL endpoint, Virtuoso, AllegroGraph)</param>
        /// <param name="isOwned">true for a repository the client opened itself from disk, which is shut down on close</param>
        public static void SetCurrentRepository(Repository repository, bool isRemote, bool isOwned)
        {
            if (repository is HTTPRepository && username != null)
            {
                ((HTTPRepository)repository).setUsernameAndPassword(username, password);
            }
            currentRepository = repository;
            currentRepositoryIsRemote = isRemote;
            currentRepositoryIsOwned = isOwned;
        }

        /// <summary>
        /// Closes the current repository. Repositories of a repository manager stay with their manager.
        /// </summary>
        public static void CloseCurrentRepository()
        {
            if (currentRepository != null && currentRepositoryIsOwned)
            {
                currentRepository.shutDown();
            }
            currentRepository = null;
            currentRepositoryIsRemote = false;
            currentRepositoryIsOwned = false;
        }
        #endregion

        #region Repository ids and folders
        /// <summary>
        /// A repository id must be usable as a folder and file name: letters, digits, '-', '_' and '.'.
        /// SYSTEM is the id of the server's own repository.
        /// </summary>
        public static bool VerifyRepositoryId(string id)
        {
            return !string.IsNullOrEmpty(id)
                && Regex.IsMatch(id, @"^[A-Za-z0-9_.\-]+$")
                && !"SYSTEM".Equals(id);
        }

        public static bool IsDiskBasedAdunaNativeStore(java.io.File dir)
        {
            return File.Exists(dir.getAbsolutePath() + Path.DirectorySeparatorChar + NativeStoreMarkerFile);
        }

        /// <summary>
        /// True when the folder lies in the repositories folder of the local repository manager.
        /// </summary>
        public static bool IsRepositoryLoadableThroughLocalRepositoryManager(string absolutePath)
        {
            string repositoriesDir = Path.GetFullPath(DataStorageBaseDir + Path.DirectorySeparatorChar + "repositories")
                .TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(absolutePath).StartsWith(repositoriesDir);
        }

        /// <summary>
        /// Generates a repository id from the path of a repository folder; it is used in file names, so it holds no separators.
        /// </summary>
        public static string GenerateRepoIdFromDisk(string path)
        {
            string fullPath = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar);
            return Regex.Replace(fullPath, @"[^A-Za-z0-9_.\-]+", "_").Trim('_');
        }
        #endregion

        /// <summary>
        /// Creates the configuration of a new repository of one of the RepositoryType types.
        /// </summary>
        /// <param name="id">repository id</param>
        /// <param name="typeName">one of the RepositoryType constants</param>
        /// <param name="parameters">store parameters, keyed by the schema constants</param>
        public static RepositoryConfig CreateRepositoryConfig(string id, string typeName, java.util.Map parameters)
        {
            string[] sailTypes;
            switch (typeName)
            {
                case RepositoryType.MEM_RDF:
                    sailTypes = new string[] { MemoryStoreType };
                    break;
                case RepositoryType.MEM_RDFS:
                    sailTypes = new string[] { RdfsInferencerType, MemoryStoreType };
                    break;
                case RepositoryType.MEM_RDFS_DT:
                    sailTypes = new string[] { DirectTypeInferencerType, RdfsInferencerType, MemoryStoreType };
                    break;
                case RepositoryType.NATIVE:
                    sailTypes = new string[] { NativeStoreType };
                    break;
                case RepositoryType.NATIVE_RDFS:
                    sailTypes = new string[] { RdfsInferencerType, NativeStoreType };
                    break;
                case RepositoryType.NATIVE_RDFS_DT:
                    sailTypes = new string[] { DirectTypeInferencerType, RdfsInferencerType, NativeStoreType };
                    break;
                case RepositoryType.SWIFTOWLIM:
                    sailTypes = new string[] { OWLIMSailFactory.SAIL_TYPE };
                    break;
                default:
                    throw new SesameWindowsClientException("Unsupported repository type: " + typeName);
            }

            return new RepositoryConfig(id, id, parameters, sailTypes);
        }
    }
}
