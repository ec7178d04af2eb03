namespace IPCSample {
    static class Program {
        /// <summary>
        /// Windows Forms must run on a single-threaded apartment thread; the form is given null as
        /// its argument.
        /// </summary>
        [System.STAThread]
        static unsafe void Main() {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new FormMain(null));
        }
    }
}
