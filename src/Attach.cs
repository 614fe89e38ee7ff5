public static class Attach
{
    /// <summary>
    /// Değeri veya değere ilgili fonksiyonu çalıştırır.
    /// </summary>
    /// <typeparam name="T">Bulunduğu argümanın ilgili tipini alır.</typeparam>
    /// <typeparam name="R">Geri dönüş değerinin ilgili tipini alır.</typeparam>
    /// <param name="value">Gönderilen argümanı alır.</param>
    /// <param name="function">Gönderilen argümanın ilgili tipe döndürülebilmesini sağlar.</param>
    /// <returns>Geri dönüş değeri ile <paramref name="value"/> değeri ilgili tipte olduğundan, dönüş olarak bu tipi geri döndürür. </returns>
    public static R Run_<T, R>(this T value, System.Func<T, R> function)
    {
        return function(value);
    }

    /// <summary>
    /// The value is ignored; it only lets the call sit in a fluent chain.
    /// </summary>
    public static R Run_<T, R>(this T value, System.Func<R> function)
    {
        return function();
    }

    /// <summary>
    /// Runs a side effect and returns the same value, so chaining continues on the original object.
    /// </summary>
    public static T Run_<T>(this T value, System.Action<T> function)
    {
        function(value);
        return value;
    }

    /// <summary>
    /// The value is not passed to the action; it is returned unchanged afterwards.
    /// </summary>
    public static T Run_<T>(this T value, System.Action function)
    {
        function();
        return value;
    }


    /// <summary>
    /// Asenkron olarak gönderilen fonksiyonu çalıştırması için ilgili argümaya bağlanır.
    /// </summary>
    /// <param name="function">Asenkron olarak çalıştırılmak istenen fonksiyon parametresini alır.</param>
    public static async System.Threading.Tasks.Task RunAsync_(System.Action function)
    {
        // StartNew runs the delegate on the thread pool; exceptions thrown by the delegate surface
        // when this task is awaited.
        await System.Threading.Tasks.Task.Factory.StartNew(() =>
        {
            function();
        });
    }


    #region Run Asyn Value

    /// <summary>
    /// Asenkron olarak gönderilen fonksiyonu çalıştırması için ilgili argümaya bağlanır.
    /// </summary>
    /// <param name="function">Asenkron olarak çalıştırılmak istenen fonksiyon parametresini alır.</param>
    public static async System.Threading.Tasks.Task<T> RunAsync_<T>(System.Func<T> function)
    {
        // Task.Factory.StartNew with a plain Func returns Task<T>, so awaiting gives the
        // function's result directly.
        return await System.Threading.Tasks.Task.Factory.StartNew(() =>
        {
            return function();
        });
    }

    /// <summary>
    /// Asenkron olarak gönderilen fonksiyonu çalıştırması için ilgili argümaya bağlanır.
    /// </summary>
    /// <param name="function">Asenkron olarak çalıştırılmak istenen fonksiyon parametresini alır.</param>
    public static async System.Threading.Tasks.Task<R> RunAsync_<T, R>(this T value, System.Func<T, R> function)
    {
        return await System.Threading.Tasks.Task.Factory.StartNew(() =>
        {
            return function(value);
        });
    }


    /// <summary>
    /// Asenkron olarak gönderilen fonksiyonu çalıştırır.
    /// </summary>
    /// <typeparam name="T">Bulunduğu argümanın ilgili tipini alır.</typeparam>
    /// <param name="value">Gönderilen argümanı alır.</param>
    /// <param name="function">Asenkron olarak çalıştırılmak istenen fonksiyonu alır.</param>
    /// <returns>Fonksiyonun sonucunu geri dönüş olarak verir.</returns>
    public static async System.Threading.Tasks.Task<R> RunAsync_<T, R>(this T value, System.Func<R> function)
    {
        return await System.Threading.Tasks.Task.Factory.StartNew(() =>
        {
            return function();
        });
    }

    /// <summary>
    /// Asenkron olarak gönderilen fonksiyonu çalıştırır.
    /// </summary>
    /// <typeparam name="T">Bulunduğu argümanın ilgili tipini alır veya döndürür.</typeparam>
    /// <param name="value">Gönderilen argümanı alır.</param>
    /// <param name="function">Gönderilen argümanı parametre olarak alır.</param>
    /// <returns>Bulunduğu argümanı geri dönüş olarak verir.</returns>
    public static async System.Threading.Tasks.Task<T> RunAsync_<T>(this T value, System.Action<T> function)
    {
        // The value is returned only after the action completes, so any mutation made by the
        // action is visible to the caller.
        await System.Threading.Tasks.Task.Factory.StartNew(() =>
        {
            function(value);
        });
        return value;
    }

    /// <summary>
    /// Asenkron olarak gönderilen fonksiyonu çalıştırır.
    /// </summary>
    /// <typeparam name="T">Bulunduğu argümanın ilgili tipini alır veya döndürür.</typeparam>
    /// <param name="value">Gönderilen argümanı alır.</param>
    /// <param name="function">Asenkron olarak çalıştırılmak istenen fonksiyonu alır.</param>
    /// <returns>Bulunduğu argümanı geri dönüş olarak verir.</returns>
    public static async System.Threading.Tasks.Task<T> RunAsync_<T>(this T value, System.Action function)
    {
        // The value is not passed to the action; it is returned unchanged once the action
        // finishes.
        await System.Threading.Tasks.Task.Factory.StartNew(() =>
        {
            function();
        });
        return value;
    }

    #endregion
}
