/*
 * Scans the application's Plugin folder for DLLs and creates one instance of each type
 * implementing ITagPool or ITagTransform. Pools are kept by DLL file name and transforms by their
 * own name. The first collection constructed becomes the global one that FieldTag reads transforms
 * from. Loaded assemblies are cached statically across collections, but plugin instances are
 * created anew for each collection. A failure inside a file is reported to ErrorView and skips
 * only that file's remaining types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Gardanor.EPluginLib;
namespace Gardanor.Xml
{
    public class PluginCollection
    {
        /// <summary>
        /// Set by the first constructor call and never replaced by later collections; it is null
        /// until a collection has been built.
        /// </summary>
        protected static PluginCollection mGlobalPluginCollection;

        /// <summary>
        /// The folder is the application path followed by "/Plugin/".
        /// </summary>
        public string PluginDirectory
        {
            get
            {
                return AppHelper.Path + "/Plugin/";
            }
        }

        public static PluginCollection GlobalPluginCollection
        {
            get
            {
                return mGlobalPluginCollection;
            }
        }

        /// <summary>
        /// Static cache keyed by full file path, so a second collection reuses an already loaded
        /// assembly instead of calling LoadFrom again.
        /// </summary>
        private static Dictionary<string, Assembly> mAllAssemblies;
        protected Hashtable mInstalledPlugins;
        protected Dictionary<string, ITagTransform> mInstalledTagTransforms;
        /// <summary>
        /// Maps a transform name to its DLL file name without extension. It is created on the first
        /// transform found, so it stays null when there is none.
        /// </summary>
        protected Dictionary<string, string> mTagTransformsNamesToAssembly;
        public PluginCollection()
        {
            if (mGlobalPluginCollection == null)
            {
                mGlobalPluginCollection = this;
            }

            if (mAllAssemblies == null)
            {
                mAllAssemblies = new Dictionary<string, Assembly>();
            }

            mInstalledPlugins = new Hashtable();
            mInstalledTagTransforms = new Dictionary<string, ITagTransform>();

            if (Directory.Exists(PluginDirectory))
            {
                foreach (string file in Directory.GetFiles(PluginDirectory, "*.dll"))
                {
                    // The "*.dll" search pattern also matches longer extensions that start with
                    // "dll", so this check keeps only names ending in ".dll". The check is
                    // case-sensitive, so files ending in ".DLL" are skipped.
                    if (file.EndsWith(".dll"))
                    {
                        try
                        {
                            Assembly assembly = null;
                            if (mAllAssemblies.ContainsKey(file))
                            {
                                assembly = mAllAssemblies[file];
                            }
                            else
                            {
                                assembly = Assembly.LoadFrom(file);
                                mAllAssemblies[file] = assembly;
                            }

                            foreach (Type t in assembly.GetTypes())
                            {
                                bool IsDataPool = false;
                                bool IsTransform = false;
                                // Interfaces are matched by their full name text. A type that
                                // implements both interfaces gets two separate instances, one for
                                // each role.
                                foreach (Type implementedInterface in t.GetInterfaces())
                                {
                                    if (implementedInterface.ToString() == "Gardanor.EPluginLib.ITagPool")
                                    {
                                        IsDataPool = true;
                                    }
                                    if (implementedInterface.ToString() == "Gardanor.EPluginLib.ITagTransform")
                                    {
                                        IsTransform = true;
                                    }
                                }

                                if (IsDataPool)
                                {
                                    ITagPool plug = (ITagPool)assembly.CreateInstance(t.ToString());
                                    // Keyed by file name, so a second pool type in the same DLL
                                    // makes Hashtable.Add throw, and the catch below drops the
                                    // rest of that file's types.
                                    mInstalledPlugins.Add(Path.GetFileNameWithoutExtension(file), plug);

                                }

                                if (IsTransform)
                                {
                                    ITagTransform tagTransform = (ITagTransform)assembly.CreateInstance(t.ToString());
                                    if (mTagTransformsNamesToAssembly == null)
                                    {
                                        mTagTransformsNamesToAssembly = new Dictionary<string, string>();
                                    }

                                    // Indexer assignment: a later transform with the same name,
                                    // from any file, replaces the earlier one in both maps.
                                    mTagTransformsNamesToAssembly[tagTransform.GetTagTransformName()] = Path.GetFileNameWithoutExtension(file);

                                    mInstalledTagTransforms[tagTransform.GetTagTransformName()] = tagTransform;
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Reports the error and moves on to the next file; failures in
                            // GetTypes, CreateInstance or the casts all land here.
                            ErrorView.Exemplar.AddError("PluginCollection", ex.ToString(), ex.Message);
                        }
                    }
                }
            }
        }

        public Hashtable InstalledPlugins
        {
            get
            {
                return mInstalledPlugins;
            }
        }

        public Dictionary<string, ITagTransform> InstalledTagTransforms
        {
            get
            {
                return mInstalledTagTransforms;
            }
        }

        /// <summary>
        /// Returns an empty string when the name is unknown or no transform is installed.
        /// </summary>
        public string GetLibNameFromTransformName(string transformName)
        {
            if (mTagTransformsNamesToAssembly != null && mTagTransformsNamesToAssembly.ContainsKey(transformName))
            {
                return mTagTransformsNamesToAssembly[transformName];
            }

            return "";
        }
    }
}
