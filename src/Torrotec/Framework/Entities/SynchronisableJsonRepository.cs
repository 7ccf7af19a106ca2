using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Torrotec.Framework.Entities
{
    /// <summary>
    /// Keeps its records in memory and in one JSON file, { "key": [records] }, read at construction.
    /// Find returns the stored record itself, so a caller changes it and then calls Update.
    /// </summary>
    public abstract class SynchronisableJsonRepository<T> : IRepository<T>
        where T : BaseEntity
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new SerializeFieldContractResolver(),
            DateParseHandling = DateParseHandling.None
        };

        private readonly string path;
        private readonly string key;
        private bool prettifyRepository;
        protected List<T> records = new List<T>();

        public SynchronisableJsonRepository(string path, string key)
        {
            this.path = path;
            this.key = key;

            if (File.Exists(path))
            {
                records = JsonConvert.DeserializeObject<Dictionary<string, List<T>>>(File.ReadAllText(path), settings)[key];
            }
        }

        /// <summary>
        /// When set, WriteFile indents the JSON.
        /// </summary>
        protected bool PrettifyRepository
        {
            get { return prettifyRepository; }
            set { prettifyRepository = value; }
        }

        public int Count
        {
            get { return records.Count; }
        }

        public IEnumerable<T> All()
        {
            return records;
        }

        public bool Any(Func<T, bool> func)
        {
            return records.Any(func);
        }

        public T Find(Func<T, bool> func)
        {
            return records.FirstOrDefault(func);
        }

        public IEnumerable<T> FindAll(Func<T, bool> func)
        {
            return records.Where(func).ToList();
        }

        public virtual T Create(T t)
        {
            t.Id = Guid.NewGuid();
            t.CreatedAt = DateTime.UtcNow;
            t.ModifiedAt = DateTime.UtcNow;
            records.Add(t);
            WriteFile();
            return t;
        }

        /// <summary>
        /// Puts t in place of the stored record with its Id; returns 0 when there is none.
        /// </summary>
        public virtual int Update(T t)
        {
            int index = records.FindIndex(r => r.Id == t.Id);

            if (index < 0)
            {
                return 0;
            }

            t.ModifiedAt = DateTime.UtcNow;
            records[index] = t;
            WriteFile();
            return 1;
        }

        public virtual int Delete(T t)
        {
            return Delete(r => r.Id == t.Id);
        }

        public virtual int Delete(Func<T, bool> func)
        {
            int count = records.RemoveAll(r => func(r));
            WriteFile();
            return count;
        }

        /// <summary>
        /// Rewrites the whole file, creating its folder when missing.
        /// </summary>
        protected void WriteFile()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Dictionary<string, List<T>> root = new Dictionary<string, List<T>>();
            root.Add(key, records);
            File.WriteAllText(path, JsonConvert.SerializeObject(root, prettifyRepository ? Formatting.Indented : Formatting.None, settings));
        }
    }
}
