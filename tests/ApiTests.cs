/*
 * Tests the API and TimerHelper helpers directly, without the host: RC4 round trips, digest
 * formats, little-endian ints, where saved files go, the animal tables and the timer's seconds.
 * Tests run one at a time because they set statics that other test classes also use, such as
 * API.DeviceMAC and Engine.Output.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ApiTests
{
    [Fact]
    public void Rc4WithTheSameKeyRestoresTheBytes()
    {
        byte[] plain = Encoding.UTF8.GetBytes("{\"UUID\":\"abc\"}");
        // Running RC4 twice with the same key returns the input, but not with a different key.
        // Null input stays null and an empty array stays empty.
        byte[] hidden = API.RC4(plain, "key");
        Assert.NotEqual(plain, hidden);
        Assert.Equal(plain, API.RC4(hidden, "key"));
        Assert.NotEqual(plain, API.RC4(hidden, "other"));
        Assert.Null(API.RC4((byte[])null, "key"));
        Assert.Empty(API.RC4(new byte[0], "key"));
    }

    [Fact]
    public void Rc4OnTextWithTheSameKeyRestoresTheText()
    {
        const string plain = "{\"ver\":\"1.0\"} 老鹰";
        string hidden = API.RC4(plain, "key");
        Assert.NotEqual(plain, hidden);
        Assert.Equal(plain, API.RC4(hidden, "key"));
    }

    [Fact]
    public void DigestsKeepTheirForms()
    {
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", API.MD5("abc"));
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", API.MD5File(Encoding.UTF8.GetBytes("abc")));
        // MD5File with a path gives the same lower-case hex as with the bytes or as MD5 on the
        // string. A missing path throws an Exception whose message starts with the given prefix.
        string file = Path.GetTempFileName();
        File.WriteAllText(file, "abc");
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", API.MD5File(file));
        Assert.StartsWith("md5file() fail", Assert.Throws<Exception>(() => API.MD5File(file + ".missing")).Message);
        // Upper-case hex with no leading zero per byte.
        string expected = string.Concat(SHA512.HashData(Encoding.UTF8.GetBytes("abc")).Select(b => b.ToString("X")));
        Assert.Equal(expected, API.SHA512Encode("abc"));
        // Leading zeros are dropped, so a byte below 0x10 takes one character and the digest comes
        // out shorter than 128 characters.
        Assert.True(API.SHA512Encode("abc").Length < 128);
    }

    [Fact]
    public void IntsAreFourLittleEndianBytes()
    {
        // 258 is 0x0102, so its low byte 2 comes first.
        Assert.Equal(new byte[] { 2, 1, 0, 0 }, API.intToBytes(258));
        Assert.Equal(258, API.bytesToInt(API.intToBytes(258), 0));
        Assert.Equal(-5, API.bytesToInt(API.intToBytes(-5), 0));
        // Offset 1 skips the 9 and reads 1, 0, 0, 0x80; the 0x80 top byte sets the sign bit.
        Assert.Equal(unchecked((int)0x80000001), API.bytesToInt(new byte[] { 9, 1, 0, 0, 0x80 }, 1));
    }

    [Fact]
    public void CountAndLicenceFilesLiveUnderPersistentData()
    {
        // The counter file holds the four count bytes, RC4-hidden with DeviceMAC followed by a
        // fixed salt as the key. The test therefore sets DeviceMAC first and undoes the RC4 with
        // the same key.
        API.DeviceMAC = "mac";
        API.SaveCount(7);
        byte[] saved = File.ReadAllBytes(API.CounterPath);
        Assert.StartsWith(Application.persistentDataPath, API.CounterPath);
        Assert.Equal(7, API.bytesToInt(API.RC4(saved, "mac" + "COUNTER_SALT_PLACEHOLDER"), 0));
        API.SaveUUID(new byte[] { 1, 2, 3 });
        Assert.Equal(Application.persistentDataPath + "/logo/logo_yy.jpg", API.UUIDPath);
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(API.UUIDPath));
    }

    [Fact]
    public void AnimalTablesShareTheirHundredKeys()
    {
        // The five other tables must use exactly getAnimalModel's 100 keys. The hunter tables are
        // keyed by model names, and their relation values lie from 0 to 3.
        var keys = API.getAnimalModel().Keys.ToList();
        Assert.Equal(100, keys.Count);
        Assert.Equal(100, API.getAnimalModel().Values.Distinct().Count());
        foreach (var table in new[] { API.getAnimalName(), API.getAnimalPY(), API.getAnimalDE(), API.getAnimalYN(), API.getAnimalTH() })
            Assert.Equal(keys.OrderBy(k => k), table.Keys.OrderBy(k => k));
        var models = API.getAnimalModel().Values.ToList();
        foreach (var hunter in API.getHunterSystemRelationshipDic())
        {
            Assert.Contains(hunter.Key, models);
            Assert.All(hunter.Value.relationDic, partner => Assert.Contains(partner.Value, new[] { 0, 1, 2, 3 }));
        }
        Assert.All(API.getHunterSystemDic(), kv => Assert.Contains(kv.Key, models));
        Assert.Equal(0, API.getHunterSystemRelationshipDic()["eagle"].relationDic["rabbit"]);
    }

    [Fact]
    public void TrialListNamesTheFiveTrialAnimals()
    {
        var keys = API.getAnimalModel().Keys.ToList();
        var trial = API.TrialList().Select(i => API.getAnimalModel()[keys[i]]);
        Assert.Equal(new[] { "elephant", "walrus", "camel", "lion_fish", "eagle" }, trial);
        // Changing the returned list must not change the next call's result.
        API.TrialList()[0] = 0;
        Assert.Equal(9, API.TrialList()[0]);
    }

    [Fact]
    public void TimerSecondsCountAsTheRestTimerReadsThem()
    {
        // Now gives DateTime.Now's ticks in whole seconds, 10,000,000 ticks each, allowing one
        // second either way.
        Assert.InRange(TimerHelper.Now() - DateTime.Now.Ticks / 10000000, -1, 1);
        var moment = new DateTime(2016, 11, 18, 8, 30, 15);
        Assert.Equal(moment, TimerHelper.MakeTime(TimerHelper.TimeStamp(moment)));
        // Stamps count seconds from midnight on 1 January 1970, so the next midnight gives 86400.
        Assert.Equal(86400, TimerHelper.TimeStamp(new DateTime(1970, 1, 2)));
    }
}
