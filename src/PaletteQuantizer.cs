/// <summary>
/// NeuQuant 神经网络颜色量化
/// </summary>
public sealed class PaletteQuantizer
{
    // 学习率递减因子
    private int alphaDec;

    /// <summary>
    /// 输入的像素数据
    /// </summary>
    private readonly byte[] pixels;

    /// <summary>
    /// 像素数据长度
    /// </summary>
    private readonly int pixelLength;

    /// <summary>
    /// 采样因子1，1为最高质量。
    /// </summary>
    private int sampleFactor;

    // 神经元网络：3个颜色分量+索引（用于排序）
    private readonly int[][] network;

    /// <summary>
    /// Filled by BuildIndex; netIndex[g] gives the network position where FindClosestIndex starts
    /// searching for green value g.
    /// </summary>
    private readonly int[] netIndex = new int[256]; // 按绿色分量建立的索引

    /// <summary>
    /// Per-neuron terms Contest uses to favor rarely chosen neurons; freq starts at 256 and bias at
    /// 0.
    /// </summary>
    private readonly int[] bias = new int[256];

    private readonly int[] freq = new int[256];

    /// <summary>
    /// radPower[m] is the update weight for a neighbor m positions from the winning neuron,
    /// recomputed as the radius shrinks. The radius starts at 2048 &gt;&gt; 6 = 32, which matches
    /// the table size.
    /// </summary>
    private readonly int[] radPower = new int[32];

    /// <summary> 
    /// 初始化神经网络
    /// </summary>
    public PaletteQuantizer(byte[] pixels, int sampleFactor)
    {
        this.pixels = pixels;
        pixelLength = pixels.Length;
        this.sampleFactor = sampleFactor;
        network = new int[256][];
        int i;
        // 对于每个神经元
        for (i = 0; i < 256; i++)
        {
            network[i] = new int[4];
            // Places neuron i on the gray diagonal at (i << 12) / 256 = 16 * i per channel, for
            // example 4080 for neuron 255. This matches the << 4 scaling Learn applies to pixel
            // bytes. Slot 3 stays 0 until UnbiasNetwork runs.
            network[i][0] = network[i][1] = network[i][2] = (i << 12) / 256;
            freq[i] = 256;
            bias[i] = 0;
        }
    }

    /// <summary>
    /// 根据学习后的神经元产生量化后的调色板数据
    /// </summary>
    /// <returns></returns>
    private byte[] BuildColorMap()
    {
        int i, j;
        var b = new byte[3 * 256];
        int[] k = new int[256];
        // 构建索引
        for (j = 0; j < 256; j++)
        {
            // Inverts the sort: after BuildIndex has moved the neurons, slot 3 still holds each
            // neuron's starting position, so k maps that position to the neuron's current place.
            k[network[j][3]] = j;
        }
        i = 0;
        // Emits 256 colors in original neuron order. Learn feeds bytes as b, g, r into slots 0, 1,
        // 2, so writing slots 2, 1, 0 gives r, g, b per entry.
        for (j = 0; j < 256; j++)
        {
            var l = k[j];
            b[i++] = (byte)(network[l][2]);
            b[i++] = (byte)(network[l][1]);
            b[i++] = (byte)(network[l][0]);
        }
        return b;
    }

    /// <summary>
    /// 索引构建：按绿色分量对神经元排序，并建立查找索引表
    /// </summary>
    private void BuildIndex()
    {
        int i, k, ib = 0, lb = 0;
        int[] jb;
        // Selection sort by green: for each position i it finds the first smallest green among
        // i..255 and swaps all four slots, so slot 3 travels with its color.
        for (i = 0; i < 256; i++)
        {
            int[] l = network[i];
            int m = i;
            // 在绿色中找到最接近的邻居
            int j = l[1];
            // 大于当前索引
            for (var q = i + 1; q < 256; q++)
            {
                jb = network[q];
                if (jb[1] >= j)
                    continue;
                m = q;
                j = jb[1];
            }
            jb = network[m];
            if (i != m)
            {
                k = jb[0];
                jb[0] = l[0];
                l[0] = k;
                k = jb[1];
                jb[1] = l[1];
                l[1] = k;
                k = jb[2];
                jb[2] = l[2];
                l[2] = k;
                k = jb[3];
                jb[3] = l[3];
                l[3] = k;
            }
            // 生成索引
            if (j != ib)
            {
                netIndex[ib] = (lb + i) >> 1;
                // 小于当前索引
                for (var q = ib + 1; q < j; q++)
                    netIndex[q] = i;
                ib = j;
                lb = i;
            }
        }

        // Closes the last run and maps every larger green value to the final position 255.
        netIndex[ib] = (lb + 255) >> 1;
        // 大于当前索引
        for (k = ib + 1; k < 256; k++)
            netIndex[k] = 255;
    }

    /// <summary> 
    /// 对采样像素进行学习
    /// </summary>
    private void Learn()
    {
        int i, j, k, q, step;
        // Inputs under 1509 bytes are sampled at every 3-byte pixel with a sample factor of 1.
        if (pixelLength < 1509)
        {
            sampleFactor = 1;
        }
        // Sets how fast alpha decays; sampleFactor 10 gives 30 + 9 / 3 = 33, so each decay step
        // removes alpha / 33.
        alphaDec = 30 + ((sampleFactor - 1) / 3);
        var p = pixels;

        q = 0;
        var lim = pixelLength;
        // Sets the number of learning iterations; delta makes alpha and the radius shrink about
        // 100 times over the run. For example, 300,000 bytes with factor 10 gives 10,000 samples
        // and a delta of 100.
        var samplePixels = pixelLength / (3 * sampleFactor);
        var delta = samplePixels / 100;

        // 初始化学习率和半径
        var alpha = 1024;
        var radius = 2048;
        // The neighborhood radius in neurons is radius >> 6, starting at 32; a value of 1 or less
        // turns neighbor updates off.
        k = radius >> 6;
        if (k <= 1)
        {
            k = 0;
        }

        for (i = 0; i < k; i++)
        {
            // The weight falls off quadratically with distance, from alpha * 256 at i = 0 toward 0
            // at i = k. AlterNeighbours divides by 262144 = 1024 * 256, so full alpha at distance
            // 0 would move a neuron all the way.
            radPower[i] = alpha * (((k * k - i * i) * 256) / (k * k));
        }

        // 选择采样步长
        if (pixelLength < 1509)
        {
            step = 3;
        }
        else if (pixelLength % 499 != 0)
        {
            step = 3 * 499;
        }
        else if (pixelLength % 491 != 0)
        {
            step = 3 * 491;
        }
        else if (pixelLength % 487 != 0)
        {
            step = 3 * 487;
        }
        else
        {
            step = 3 * 503;
        }

        i = 0;
        while (i < samplePixels)
        {
            // Bytes are read as b, g, r and scaled by 16 to the neurons' fixed-point range.
            var b = (p[q] & 0xff) << 4;
            var g = (p[q + 1] & 0xff) << 4;
            var r = (p[q + 2] & 0xff) << 4;
            // 找到距离最近的神经元
            j = Contest(r, g, b);
            // 学习最近颜色，重新调整当前的颜色 
            AlterSingle(alpha, j, b, g, r);
            // 根据半径距离调整邻近的颜色 
            if (k != 0)
                AlterNeighbours(k, j, b, g, r);
            // 将像素指针递增到下一个像素
            q += step;
            // Wraps by subtracting the length, which keeps q on a pixel boundary when the length
            // is a multiple of 3.
            if (q >= lim)
                q -= pixelLength;
            i++;
            // Forced to at least 1 so the modulo below cannot divide by zero when there are fewer
            // than 100 samples.
            if (delta == 0)
            {
                delta = 1;
            }
            if (i % delta != 0)
                continue;
            // 动态减小学习率和半径
            alpha -= alpha / alphaDec;
            // The radius shrinks by one thirtieth each time, for example 2048 to 1980, so k falls
            // from 32 to 30.
            radius -= radius / 30;
            k = radius >> 6;
            if (k <= 1)
            {
                k = 0;
            }

            for (j = 0; j < k; j++)
            {
                radPower[j] = alpha * (((k * k - j * j) * 256) / (k * k));
            }
        }
    }

    /// <summary>
    /// 学习单个颜色：比例，位置，颜色
    /// </summary>
    private void AlterSingle(int alpha, int i, int b, int g, int r)
    {
        // Moves neuron i toward the color by alpha / 1024 of the difference; with alpha at 1024 it
        // lands exactly on the color, and as alpha decays the moves get smaller.
        network[i][0] -= (alpha * (network[i][0] - b)) / (1024);
        network[i][1] -= (alpha * (network[i][1] - g)) / (1024);
        network[i][2] -= (alpha * (network[i][2] - r)) / (1024);
    }

    /// <summary>
    /// 邻居学习
    /// </summary>
    private void AlterNeighbours(int rad, int i, int b, int g, int r)
    {
        // lo and hi are exclusive bounds clamped to -1 and 256, so j and k stay inside the 256
        // neurons.
        var lo = i - rad;
        if (lo < -1)
            lo = -1;
        var hi = i + rad;
        if (hi > 256)
            hi = 256;

        var j = i + 1;
        var k = i - 1;
        var m = 1;
        // Walks outward on both sides of i at once, so a neighbor m steps away on either side gets
        // weight radPower[m].
        while ((j < hi) || (k > lo))
        {
            var a = radPower[m++];
            if (j < hi)
            {
                try
                {
                    // Dividing by 262144, the full scale of radPower, makes each update the
                    // fraction radPower[m] / 262144 of the difference.
                    network[j][0] -= (a * (network[j][0] - b)) / (262144);
                    network[j][1] -= (a * (network[j][1] - g)) / (262144);
                    network[j][2] -= (a * (network[j][2] - r)) / (262144);
                }
                catch (System.Exception) { } // 防御可能出错的地方
                j++;
            }

            if (k > lo)
            {
                try
                {
                    network[k][0] -= (a * (network[k][0] - b)) / (262144);
                    network[k][1] -= (a * (network[k][1] - g)) / (262144);
                    network[k][2] -= (a * (network[k][2] - r)) / (262144);
                }
                catch (System.Exception) { } // 防御可能出错的地方
                k--;
            }
        }
    }

    /// <summary>
    /// 查找距离最近的神经元（带偏差）
    /// </summary>
    private int Contest(int r, int g, int b)
    {
        // Tracks two winners: the plain nearest neuron by summed absolute difference, and the
        // nearest after subtracting each neuron's bias. The biased winner is the one returned and
        // moved by Learn.
        int bestd = int.MaxValue, bestbiasd = int.MaxValue, bestpos = -1, bestbiaspos = -1;

        for (var i = 0; i < 256; i++)
        {
            var n = network[i];
            var dr = n[2] - r;
            var dg = n[1] - g;
            var db = n[0] - b;
            if (dr < 0)
            {
                dr = -dr;
            }
            if (dg < 0)
            {
                dg = -dg;
            }
            if (db < 0)
            {
                db = -db;
            }
            var dist = dr + dg + db;
            if (dist < bestd)
            {
                bestd = dist;
                bestpos = i;
            }

            // A neuron that rarely wins builds up bias, which lowers its biased distance so it can
            // take colors it is not strictly closest to.
            var biasdist = dist - (bias[i] >> 12);
            if (biasdist < bestbiasd)
            {
                bestbiasd = biasdist;
                bestbiaspos = i;
            }

            // Each neuron's freq decays by 1/1024, and the amount removed, scaled by 1024, is
            // added to its bias. At the starting freq of 256, betafreq is 0, so at first only the
            // winner's entries change.
            var betafreq = freq[i] >> 10;
            freq[i] -= betafreq;
            bias[i] += (betafreq << 10);
        }
        // Only the plain nearest neuron is charged: its freq rises by 64 and its bias drops by
        // 65536, making it less likely to win the next biased contest.
        freq[bestpos] += 64;
        bias[bestpos] -= 65536;
        return (bestbiaspos);
    }

    /// <summary>
    /// 从学习后的神经元阵列中 查找某种颜色的索引位置
    /// </summary>
    /// <param name="b"></param>
    /// <param name="g"></param>
    /// <param name="r"></param>
    /// <returns></returns>
    public int FindClosestIndex(int b, int g, int r)
    {
        // best stays -1 only if no neuron comes within a summed distance below 1000.
        var bestd = 1000;
        var best = -1;
        // 用于查找插补值的颜色索引
        var i = netIndex[g];
        var j = i - 1;

        // 从颜色索引附近搜索，其中将寻找最小值
        while ((i < 256) || (j >= 0))
        {
            int dist, a;
            if (i < 256)
            {
                // Neurons are sorted by green, so once the green gap alone reaches bestd, no
                // neuron further up can be closer, and setting i to 256 ends that side.
                dist = network[i][1] - g;
                if (dist >= bestd)
                {
                    i = 256;
                }
                else
                {
                    if (dist < 0)
                    {
                        dist = -dist;
                    }

                    a = network[i][0] - b;
                    if (a < 0)
                    {
                        a = -a;
                    }

                    dist += a;
                    if (dist < bestd)
                    {
                        a = network[i][2] - r;
                        if (a < 0)
                        {
                            a = -a;
                        }

                        dist += a;
                        if (dist < bestd)
                        {
                            // Returns slot 3, the neuron's original position, which is its entry
                            // index in the color map from Quantize.
                            bestd = dist; best = network[i][3];
                        }
                    }
                    ++i;
                }
            }
            if (j < 0)
                continue;
            // Mirrors the upward side; setting j to -1 ends the downward search.
            dist = g - network[j][1];
            if (dist >= bestd) j = -1;
            else {
                if (dist < 0) dist = -dist;
                a = network[j][0] - b;
                if (a < 0) a = -a;
                dist += a;
                if (dist < bestd) {
                    a = network[j][2] - r;
                    if (a < 0) a = -a;
                    dist += a;
                    if (dist < bestd) {
                        bestd = dist; best = network[j][3];
                    }
                }
                --j;
            }
        }
        return (best);
    }

    /// <summary>
    /// 获得量化后的调色板数据，主程序入口
    /// </summary>
    /// <returns></returns>
    public byte[] Quantize()
    {
        // The order matters: UnbiasNetwork shifts values back and fills slot 3, BuildIndex sorts
        // while slot 3 carries each neuron's identity, and BuildColorMap uses slot 3 to restore
        // the original order. FindClosestIndex relies on the netIndex built here.
        Learn();
        UnbiasNetwork();
        BuildIndex();
        var colorMap = BuildColorMap();
        return colorMap;
    }

    /// <summary>
    /// 去除偏差并记录原始索引
    /// </summary>
    private void UnbiasNetwork()
    {
        // Shifts each channel right by 4 bits to undo the x16 scale, then tags each neuron with
        // its current position before BuildIndex reorders them.
        for (var i = 0; i < 256; i++)
        {
            network[i][0] >>= 4;
            network[i][1] >>= 4;
            network[i][2] >>= 4;
            network[i][3] = i;
        }
    }
}
