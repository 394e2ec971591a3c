-- Missions: the board's texts, the random request's texts, the reward message's lines, the
-- missions of both tabs (0 the shop's own, 1 the customers') and the event one of them starts.
-- Mission 2 (3_shop.sql) opens 7, 8, 75, 9, 11 and 13; 7 opens 4, 4 opens 5, 76 opens 3 and 11
-- opens 12. Missions 4 and 5, once open, widen the random request (MainControl.ResetRandomMission).
INSERT INTO Language (ID, english, chinese, tw_chinese, japanese) VALUES
(178, 'A new worker has joined!', '新员工加入了！', '新員工加入了！', '新しい従業員が加わった！'),
(180, 'New worker', '新员工', '新員工', '新しい従業員'),
(182, 'New adventure: ', '新冒险：', '新冒險：', '新しい冒険：'),
(183, 'Reward', '奖励', '獎勵', '報酬'),
(184, 'New adventure', '新冒险', '新冒險', '新しい冒険'),
(185, 'New recipe', '新配方', '新配方', '新しいレシピ'),
(186, 'skill slot +1', '技能栏+1', '技能欄+1', 'スキル枠+1'),
(269, ' recipe unlocked', '配方已解锁', '配方已解鎖', 'のレシピを習得'),
(284, 'New decorations', '新装饰', '新裝飾', '新しい飾り'),
(285, 'New decorations unlocked', '新装饰已解锁', '新裝飾已解鎖', '新しい飾りが解放された'),
(298, 'Customer request', '顾客委托', '顧客委託', 'お客様の依頼'),
(299, 'A customer wants', '一位顾客想要', '一位顧客想要', 'お客様の希望'),
(300, ' ATK at least ', '攻击至少', '攻擊至少', '攻撃力が最低'),
(301, ' DEF at least ', '防御至少', '防禦至少', '防御力が最低'),
(302, ' element', '属性', '屬性', '属性'),
(303, ', magic ATK at least ', '，魔攻至少', '，魔攻至少', '、魔法攻撃力が最低'),
(304, ', magic DEF at least ', '，魔防至少', '，魔防至少', '、魔法防御力が最低'),
(305, 'Time left ', '剩余时间 ', '剩餘時間 ', '残り時間 '),
(306, ':', '：', '：', '：'),
(307, 'Next request in ', '下一个委托 ', '下一個委託 ', '次の依頼まで '),
(308, 'Delivered. Thank you!', '已交付，谢谢！', '已交付，謝謝！', '納品完了、ありがとう！'),
(370, 'Shop', '店铺', '店鋪', '店'),
(371, 'Requests', '委托', '委託', '依頼'),
(372, 'Deliver', '交付', '交付', '納品');

-- Event 1: the partner hands over an old recipe; at its end mission 7 is rewarded.
INSERT INTO Event (ID, character, lines_en, lines_cn, lines_tw, lines_jp, mission) VALUES
(1, '0@1', '0&I found an old recipe in the attic.;0&It is yours now, boss!', '0&我在阁楼找到一张旧配方。;0&老板，它归你了！', '0&我在閣樓找到一張舊配方。;0&老闆，它歸你了！', '0&屋根裏で古いレシピを見つけたよ。;0&ボス、あげるね！', 7);

-- required: Z fixed check, C gold, G material@N count, W gear@N count[@M element][@A ATK][@I magic ATK],
-- K enemy@N count@T worker (99: sightings), S skill@X worker. reward: C gold, G material^amount,
-- I skill slot of people, R recipe, D decoration level, S worker, A adventure.
INSERT INTO Mission (ID, people, name_en, name_cn, name_tw, name_jp, detail_en, detail_cn, detail_tw, detail_jp, required, event, mission, mission_bond, reward, MissionType) VALUES
(3, 2, 'Fuel for the furnace', '炉子的燃料', '爐子的燃料', '炉の燃料', 'Bring 5 coal.', '带来5块煤炭。', '帶來5塊煤炭。', '石炭を5個持ってきて。', 'G4@N5', NULL, 'M6', NULL, 'C200@G1^3', 0),
(6, 2, 'Guild fee', '公会会费', '公會會費', 'ギルド会費', 'Pay 300 gold to the guild.', '向公会支付300金币。', '向公會支付300金幣。', 'ギルドに300ゴールド払おう。', 'C300', NULL, NULL, NULL, 'D1', 0),
(7, 0, 'An old recipe', '旧配方', '舊配方', '古いレシピ', 'Hear what your partner found.', '听听伙伴找到了什么。', '聽聽夥伴找到了什麼。', '相棒の話を聞こう。', 'Z0', 1, 'M4', NULL, 'R352', 0),
(8, 2, 'A coat with a mission', '带使命的大衣', '帶使命的大衣', '使命のコート', 'Mend the old coat.', '修好旧大衣。', '修好舊大衣。', '古いコートを直そう。', 'Z0', NULL, 'M76', NULL, 'C50', 0),
(9, 2, 'Master a skill', '掌握技能', '掌握技能', 'スキルを極める', 'Tomas masters Slash.', '托马斯掌握斩击。', '托馬斯掌握斬擊。', 'トーマスがスラッシュを習得する。', 'S0@X2', NULL, NULL, NULL, 'I1', 0),
(11, 2, 'Two strong swords', '两把好剑', '兩把好劍', '二本の良い剣', 'Two long swords with ATK 25 or more.', '两把攻击25以上的长剑。', '兩把攻擊25以上的長劍。', '攻撃力25以上のロングソード2本。', 'W351@N2@A25', NULL, 'M12', NULL, 'S3', 0),
(12, 0, 'A fire blade', '火焰之刃', '火焰之刃', '炎の刃', 'A long sword of fire with magic ATK 5 or more.', '一把魔攻5以上的火属性长剑。', '一把魔攻5以上的火屬性長劍。', '魔法攻撃力5以上の炎のロングソード。', 'W351@N1@M1@I5', NULL, NULL, NULL, 'C600', 0),
(13, 2, 'Goblin trouble', '哥布林之患', '哥布林之患', 'ゴブリン退治', 'Tomas beats 2 goblins.', '托马斯打败2只哥布林。', '托馬斯打敗2隻哥布林。', 'トーマスがゴブリンを2体倒す。', 'K4@N2@T2', NULL, NULL, NULL, 'G3^2@C150', 1),
(75, 0, 'The time key', '时空钥匙', '時空鑰匙', '時空の鍵', 'Find the key of time.', '找到时空钥匙。', '找到時空鑰匙。', '時空の鍵を見つけよう。', 'Z0', NULL, 'M76', NULL, 'C50', 0),
(76, 0, 'Time rift', '时空裂痕', '時空裂痕', '時空の裂け目', 'See a wolf 3 times.', '见到野狼3次。', '見到野狼3次。', 'オオカミを3回見る。', 'K2@N3@T99', NULL, 'M3', NULL, 'A1', 0),
(4, 2, 'A real smithy', '像样的铁匠铺', '像樣的鐵匠鋪', '本物の鍛冶屋', 'Own a furnace and a forge.', '拥有熔炉和锻造台。', '擁有熔爐和鍛造台。', '炉と鍛冶台をそろえよう。', 'Z2', NULL, 'M5', NULL, 'C300@G2^5', 0),
(5, 2, 'A better forge', '更好的锻造台', '更好的鍛造台', 'より良い鍛冶台', 'Upgrade a forge.', '升级一座锻造台。', '升級一座鍛造台。', '鍛冶台を強化しよう。', 'Z5', NULL, NULL, NULL, 'C500', 0);
