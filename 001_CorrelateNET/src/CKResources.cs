using System;
using System.Collections.Generic;
using System.Linq;
using CorrelateAXLib;

namespace Correlate.NET
{
    /// <summary>
    /// Encapsulates the List generic type. Used for managing any collection of resources.
    /// </summary>
    public class CKResources : List<CKResource>
    {
        protected CKResource _parent;
        List<CKResource> _list = new List<CKResource>();
        protected bool _ispopulated;//Indicates whether the topology-collection was already populated from server

        public CKResources(CKResource parent)
        {
            _parent = parent;
            _ispopulated = false;
        }
        /// <summary>
        /// Indicates whether the CK-Resources were populated from server.
        /// </summary>
        public bool IsPopulated
        {
            get { return _ispopulated; }
        }

        /// <summary>
        /// Returns the resource with the given name from the CK-Resource-list
        /// </summary>
        /// <param name="name">Name of the resource, compared ignoring case</param>
        /// <returns>A CKResource object with the given name.</returns>
        public CKResource GetElementByName(String name)
        {
            CKResource ckr = null;

            foreach (CKResource res in this)
            {
                if (res.Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                {
                    ckr = res;
                    break;
                }
            }
            return ckr;
        }



        public bool ClearCache()
        {
            try
            {
                Clear();
                _ispopulated = false;
                return true;
            }

            catch (Exception ex)
            {
                CKLog.Log(CKLog.CKLogType.Error, "CKResources", "ClearCache", ex.Message);
                return false;
            }
        }

    }

    /// <summary>
    /// Encapsulates the CKResources type and provides a method to search the topology for a specific CK-Resource
    /// </summary>
    public class CKTopologyResources : CKResources
    {
        public CKTopologyResources(CKResource parent) : base(parent) { }

        /// <summary>
        /// Populates the topology with folder and resource objects out of the Metadata from Server
        /// </summary>
        public void Populate()
        {
            if (!_ispopulated)
            {
                CKTopologyResource tren = this._parent as CKTopologyResource;
                if (tren != null)
                {
                    tren.GetFolders("", tren);
                    _ispopulated = true;
                }

            }
        }

        /// <summary>
        /// Walks the topology along a '#'-separated path and returns the resource it ends in
        /// </summary>
        /// <param name="crl">Path of the resource, parts separated by '#'</param>
        /// <returns>The found CKResource, or null.</returns>
        public CKResource FindResouceByCRL(String crl)
        {
            CKResource res = null;
            CKTopologyResource topoRes = null;
            CKResources resources = this;

            String[] parts = crl.Split(new Char[] { '#' });
            int i = 0;

            for (; i < parts.Length - 1; i++)
            {
                CKTopologyResources current = resources as CKTopologyResources;
                if (current != null && !current.IsPopulated)
                {
                    current.Populate();
                }

                res = resources.GetElementByName(parts[i]);
                topoRes = res as CKTopologyResource;
                if (topoRes != null)
                {
                    resources = topoRes.TR;
                    CKTopologyResources children = resources as CKTopologyResources;
                    if (children != null && !children.IsPopulated)
                    {
                        children.Populate();
                    }
                }
                else
                {
                    return null;
                }
            }

            //last part is the document inside the found folder
            if (parts[i] != "" && topoRes != null)
            {
                resources = topoRes.DR;
                topoRes.DR.Populate();
                res = resources.GetElementByName(parts[i]);
            }

            return res;
        }
    }
}
