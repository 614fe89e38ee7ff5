using System.Collections.Concurrent;
using System.Data;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;


namespace System.Collections.Generic
{
    /// <summary>
    /// Genric veri yapıları için oluşturulan yardımcı ek işlemler kümesidir.
    /// </summary>
    public static class GenericList
    {
        #region Shuffle

        /// <summary>
        /// Mevcut verileri belirtilen rastgele üreteç değeri ile yeni bir dizi üretir
        /// </summary>
        /// <typeparam name="T">Dönüşüm Nesne Değer Tipi</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <returns><typeparamref name="T">T</typeparamref></returns>
        public static IEnumerable<T> Shuffle_<T>(this IEnumerable<T> value)
        {
            // Each call creates a new unseeded Random; pass a Random of your own for a repeatable
            // order.
            return value.Shuffle_(new Random());
        }

        /// <summary>
        /// Mevcut verileri belirtilen rastgele üreteç değeri ile yeni bir dizi üretir
        /// </summary>
        /// <typeparam name="T">Dönüşüm Nesne Değer Tipi</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <param name="rand">Rastgele Üreteç</param>
        /// <returns><typeparamref name="T">T</typeparamref></returns>
        public static IEnumerable<T> Shuffle_<T>(this IEnumerable<T> value, Random rand)
        {
            // The input is copied to an array first, so the source is never reordered and is
            // enumerated only once.
            T[] elements = value.ToArray();
            // This is a lazy Fisher-Yates shuffle. Each step yields a random pick from the
            // unpicked slots 0..i, then moves slot i into the picked slot, so every element is
            // yielded exactly once. Taking only the first few items costs just that many steps.
            for (var i = elements.Length - 1; i >= 0; i--)
            {
                // Random.Next(i + 1) returns a value from 0 to i inclusive, so the element at i
                // may be picked as well.
                var swapIndex = rand.Next(i + 1);
                yield return elements[swapIndex];
                elements[swapIndex] = elements[i];
            }
        }

        #endregion

        #region BatchSize By Type Groupping Functions

        /// <summary>
        /// Mevcut verileri belirtilen veri toplama aralıklarına bölerek belirtilen tipte geri döndürür
        /// </summary>
        /// <typeparam name="T">Dönüştürülecek Tip</typeparam>
        /// <param name="list">Mevcut Değerler</param>
        /// <param name="batchSize">Gruplama aralıkları</param>
        /// <returns>ICollection(ICollection(<typeparamref name="T">T</typeparamref>));</returns>
        public static ICollection<ICollection<T>> DivideByBatchSize_<T>(this ICollection<T> list, int batchSize)
        {
            // Every overload goes through the array version, so all of them share its batchSize
            // check and its rule that the last batch is shorter.
            var t = list.ToArray().DivideByBatchSize_(batchSize);
            ICollection<ICollection<T>> o = new List<ICollection<T>> { };
            foreach (var item in t)
            {
                var v = item.ToList();
                o.Add(v);
            }
            return o;
        }

        /// <summary>
        /// Mevcut verileri belirtilen veri toplama aralıklarına bölerek belirtilen tipte geri döndürür
        /// </summary>
        /// <typeparam name="T">Dönüştürülecek Tip</typeparam>
        /// <param name="list">Mevcut Değerler</param>
        /// <param name="batchSize">Gruplama aralıkları</param>
        /// <returns>List(List(<typeparamref name="T">T</typeparamref>));</returns>
        public static List<List<T>> DivideByBatchSize_<T>(this List<T> list, int batchSize)
        {
            var t = list.ToArray().DivideByBatchSize_(batchSize);
            List<List<T>> o = t.Select(e => e.ToList()).ToList();
            return o;
        }

        /// <summary>
        /// Mevcut verileri belirtilen veri toplama aralıklarına bölerek belirtilen tipte geri döndürür
        /// </summary>
        /// <typeparam name="T">Dönüştürülecek Tip</typeparam>
        /// <param name="list">Mevcut Değerler</param>
        /// <param name="batchSize">Gruplama aralıkları</param>
        /// <returns>IEnumerable(IEnumerable(<typeparamref name="T">T</typeparamref>));</returns>
        public static IEnumerable<IEnumerable<T>> DivideByBatchSize_<T>(this IEnumerable<T> list, int batchSize)
        {
            return list.ToArray().DivideByBatchSize_(batchSize);
        }

        /// <summary>
        /// Mevcut verileri belirtilen veri toplama aralıklarına bölerek belirtilen tipte geri döndürür
        /// </summary>
        /// <typeparam name="T">Dönüştürülecek Tip</typeparam>
        /// <param name="list">Mevcut Değerler</param>
        /// <param name="batchSize">Gruplama aralıkları</param>
        /// <returns>ICollection(<typeparamref name="T">T[]</typeparamref>);</returns>
        public static ICollection<T[]> DivideByBatchSize_<T>(this T[] list, int batchSize)
        {
            // A batchSize of zero would make the loop never advance, and a negative one would step
            // backwards, so anything below 1 is rejected.
            if (batchSize < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(batchSize), batchSize, "The value cannot be lower than 1");
            }

            var retVal = new List<T[]>();
            // Example: with 7 items and batchSize 3, batches start at 0, 3 and 6 and have sizes 3,
            // 3 and 1. An empty array gives an empty list.
            for (int i = 0; i < list.Length; i += batchSize)
            {
                int rangeSize = batchSize;

                // Inside the loop i is always below the length, so the remainder is positive; the
                // last batch takes whatever is left when that is fewer than batchSize.
                rangeSize = (list.Length - i) < batchSize ? ((list.Length - i) > 0 ? (list.Length - i) : (list.Length - i) * -1) : rangeSize;
                var range = new T[rangeSize];

                // Every batch is a new array, so changing a batch does not change the source
                // array.
                Array.Copy(list, i, range, 0, range.Length);
                retVal.Add(range);
            }
            return retVal;
        }


        #endregion
        #region DataTableCasting
        /// <summary>
        /// Mevcut veri listesini DataTable nesnesine dönüştürür.
        /// </summary>
        /// <typeparam name="T">Dönüştürülecek Tip</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <returns>
        /// <see cref="System.Data.DataTable"/>
        /// </returns>
        public static DataTable ConvertToDataTable_<T>(this IList<T> value)
        {
            // Columns come from TypeDescriptor on the static type T, not the runtime type of each
            // item, so properties only found on subclasses are left out.
            var props = TypeDescriptor.GetProperties(typeof(T));
            var table = new DataTable();

            foreach (PropertyDescriptor prop in props)
            {
                // Nullable<X> properties become columns of type X, because DataTable columns
                // cannot be of a Nullable type; null values are stored as DBNull instead.
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }

            foreach (T item in value)
            {
                var row = table.NewRow();
                foreach (PropertyDescriptor prop in props)
                {
                    // A null property value is written as DBNull.Value because a DataRow does not
                    // accept null. A null item in the list makes GetValue throw.
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Mevcut veri listesini DataTable nesnesine dönüştürür.
        /// </summary>
        /// <typeparam name="T">Dönüştürülecek Tip</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <returns>
        /// <see cref="System.Data.DataTable"/>
        /// </returns>      
        public static DataTable ConvertToDataTable_<T>(this ICollection<T> value)
        {
            // The list is copied, so the call resolves to the IList overload and the source is
            // enumerated only once.
            return value.ToList().ConvertToDataTable_();
        }

        /// <summary>
        /// Mevcut veri listesini DataTable nesnesine dönüştürür.
        /// </summary>
        /// <typeparam name="T">Dönüştürülecek Tip</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <returns>
        /// <see cref="System.Data.DataTable"/>
        /// </returns>                   
        public static DataTable ConvertToDataTable_<T>(this IEnumerable<T> value)
        {
            return value.ToList().ConvertToDataTable_();
        }
        #endregion
        #region ForEach
        /// <summary>
        /// Mevcut veri listesinde ki tüm satırları okuyacak geri bildirim yapan işleme.
        /// </summary>
        /// <typeparam name="T">Listede ki nesne değer tipi</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <param name="action">Dönüştürülecek Tip</param>
        /// <returns>
        /// <see cref="System.Collections.Generic.IList{T}"/>
        /// </returns>
        public static IEnumerable<T> ForEach_<T>(this IEnumerable<T> value, Action<T, int> action)
        {
            // The index counts from zero in enumeration order, and the same sequence is returned
            // so calls can be chained.
            int i = 0;
            foreach (var item in value)
            {
                action(item, i);
                i++;
            }
            // For a lazy IEnumerable, the returned sequence runs again when the caller enumerates
            // it, so any side effects happen again.
            return value;
        }
        /// <summary>
        /// Mevcut veri listesinde ki tüm satırları okuyacak geri bildirim yapan işleme.
        /// </summary>
        /// <typeparam name="T">Listede ki nesne değer tipi</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <param name="action">Dönüştürülecek Tip</param>
        /// <returns>
        /// <see cref="System.Collections.Generic.ICollection{T}"/>
        /// </returns>
        public static ICollection<T> ForEach_<T>(this ICollection<T> value, Action<T, int> action)
        {
            int i = 0;
            foreach (var item in value)
            {
                action(item, i);
                i++;
            }
            return value;
        }
        /// <summary>
        /// Mevcut veri listesinde ki tüm satırları okuyacak geri bildirim yapan işleme.
        /// </summary>
        /// <typeparam name="T">Listede ki nesne değer tipi</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <param name="action">Dönüştürülecek Tip</param>
        /// <returns>
        /// <see cref="System.Collections.Generic.List{T}"/>
        /// </returns>
        public static IList<T> ForEach_<T>(this IList<T> value, Action<T, int> action)
        {
            int i = 0;
            foreach (var item in value)
            {
                action(item, i);
                i++;
            }
            return value;
        }
        /// <summary>
        /// Mevcut veri listesinde ki tüm satırları okuyacak geri bildirim yapan işleme.
        /// </summary>
        /// <typeparam name="T">Listede ki nesne değer tipi</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <param name="action">Dönüştürülecek Tip</param>
        /// <returns>
        /// <see cref="System.Collections.Generic.List{T}"/>
        /// </returns>
        public static List<T> ForEach_<T>(this List<T> value, Action<T, int> action)
        {
            int i = 0;
            foreach (var item in value)
            {
                action(item, i);
                i++;
            }
            return value;
        }

        /// <summary>
        /// Mevcut veri listesinde ki tüm satırları okuyacak geri bildirim yapan işleme.
        /// </summary>
        /// <typeparam name="T">Listede ki nesne değer tipi</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <param name="action">Dönüştürülecek Tip</param>
        /// <returns>
        /// <see cref="System.Collections.Generic.IList{T}"/>
        /// </returns>
        public static IEnumerable<T> ForEach_<T>(this IEnumerable<T> value, Action<T> action)
        {
            // The index-free overloads wrap the action and ignore the index.
            return value.ForEach_((x, i) => action(x));
        }
        /// <summary>
        /// Mevcut veri listesinde ki tüm satırları okuyacak geri bildirim yapan işleme.
        /// </summary>
        /// <typeparam name="T">Listede ki nesne değer tipi</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <param name="action">Dönüştürülecek Tip</param>
        /// <returns>
        /// <see cref="System.Collections.Generic.ICollection{T}"/>
        /// </returns>
        public static ICollection<T> ForEach_<T>(this ICollection<T> value, Action<T> action)
        {
            return value.ForEach_((x, i) => action(x));
        }
        /// <summary>
        /// Mevcut veri listesinde ki tüm satırları okuyacak geri bildirim yapan işleme.
        /// </summary>
        /// <typeparam name="T">Listede ki nesne değer tipi</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <param name="action">Dönüştürülecek Tip</param>
        /// <returns>
        /// <see cref="System.Collections.Generic.IList{T}"/>
        /// </returns>
        public static IList<T> ForEach_<T>(this IList<T> value, Action<T> action)
        {
            return value.ForEach_((x, i) => action(x));
        }
        /// <summary>
        /// Mevcut veri listesinde ki tüm satırları okuyacak geri bildirim yapan işleme.
        /// </summary>
        /// <typeparam name="T">Listede ki nesne değer tipi</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <param name="action">Dönüştürülecek Tip</param>
        /// <returns>
        /// <see cref="System.Collections.Generic.List{T}"/>
        /// </returns>
        public static List<T> ForEach_<T>(this List<T> value, Action<T> action)
        {
            return value.ForEach_((x, i) => action(x));
        }
        #endregion
        #region AddIfNotExists
        /// <summary>
        /// Mevcut veri listesinde eğer ki nesne yoksa ekleyen İşlem.
        /// </summary>
        /// <typeparam name="T">Listede ki nesne değer tipi</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <param name="item">Yeni Eklenecek Nesne</param>
        /// <returns>
        /// <see cref="System.Boolean"/>
        /// </returns>
        public static bool AddIfNotExists_<T>(this ICollection<T> value, T item)
        {
            // A null collection is skipped and returns false; the same false is returned when the
            // item is already there. Contains uses the collection's own equality, such as Equals
            // or a set comparer.
            var bAdd = value != null && !value.Contains(item);
            if (bAdd)
            {
                value.Add(item);
            }
            return bAdd;
        }
        #endregion
        #region MapToObject
        /// <summary>
        /// Mevcut veri yapısını istenen sınıf yapısına dönüştürür.
        /// </summary>
        /// <typeparam name="T">Dönüştürülecek Nesne Yapısı</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <returns>
        /// <see cref="System.Nullable{T}"/>
        /// </returns>
        /// <remarks>
        /// Culture değeri verilmezse <see cref="System.Globalization.CultureInfo.InvariantCulture"/> değeri olarak default kabul edilecektir.
        /// </remarks>        
        public static T MapToType_<T>(this IEnumerable<KeyValuePair<string, object>> value) where T : class, new()
        {
            return value.MapToType_<T>(CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Mevcut veri yapısını istenen sınıf yapısına dönüştürür.
        /// </summary>
        /// <typeparam name="T">Dönüştürülecek Nesne Yapısı</typeparam>
        /// <param name="value">Mevcut Değerler</param>
        /// <param name="culture">Culture Değeri</param>
        /// <returns>
        /// <see cref="System.Nullable{T}"/>
        /// </returns>
        public static T MapToType_<T>(this IEnumerable<KeyValuePair<string, object>> value, CultureInfo culture) where T : class, new()
        {
            var type = typeof(T);
            // T must have a parameterless constructor. Properties with no matching key keep their
            // default values.
            var result = Activator.CreateInstance<T>();
            foreach (var item in value)
            {
                // Keys are matched to public property names by exact, case-sensitive name, and a
                // key with no matching property is skipped without error. A duplicate key
                // overwrites the value set earlier.
                PropertyInfo prop = type.GetProperty(item.Key);
                if (prop == null)
                {
                    continue;
                }

                var targetType = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                // A null value sets a nullable property to null.
                if (item.Value == null && targetType != prop.PropertyType)
                {
                    prop.SetValue(result, null, null);
                    continue;
                }
                // Enum values are parsed from their text form, either the name or the number,
                // before conversion. A null value for a non-nullable enum property makes
                // Enum.Parse throw.
                var propValue = targetType.IsEnum ? Enum.Parse(targetType, item.Value?.ToString()) : item.Value;
                // ChangeType uses the culture to parse strings, for example "1,5" becomes 1.5
                // under a culture that uses a comma as the decimal separator. The value must
                // implement IConvertible unless it already has the target type, and a null value
                // for a non-nullable value-type property throws.
                prop.SetValue(result, Convert.ChangeType(propValue, targetType, culture), null);
            }
            return result;
        }
        #endregion
    }
}
