#pragma warning disable 1591

namespace velteZo {
}

#pragma warning restore 1591
