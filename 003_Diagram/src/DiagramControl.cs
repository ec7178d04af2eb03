using System.Windows.Forms;

namespace Diagram
{
    /// <summary>Используется для представления состояния воспроизведения диаграммы.</summary>
    public enum PlayingMode
    {
        /// <summary>Воспроизводится в реальном времени. Текущее время фиксированно.</summary>
        InitTime_FixValue = 0,

        /// <summary>Время воспроизведения задается длинной воспроизводимого видеоролика. Текущее время задается время просмотра ролика.</summary>
        InitTime_VideoLength = 1,

        /// <summary>Время воспроизведения фиксированно. Текущее время задается время просмотра ролика.</summary>
        MaxTime_VideoLength = 2,

        realTime = InitTime_FixValue,
        TimeSource = InitTime_VideoLength,
        Fixed = MaxTime_VideoLength
    }

    /// <summary>Делегат события об отрисовке диаграммы. В качестве аргументов передается время.</summary>
    public delegate double ProcessDiagramPaintEventHandler(double timeValue);

    /// <summary>Делегат события об изменении масштаба воспроизведения диаграммы.</summary>
    public delegate void ScaleModeChangedEventHandler(ScaleMode mode);

    /// <summary>Делегат события об изменении значения строки диаграммы. Возвращает новое значение.</summary>
    public delegate void ValueChangedEventHandler(double value);
}
